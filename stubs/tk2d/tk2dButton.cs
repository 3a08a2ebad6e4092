// Stand-in for 2D Toolkit's tk2dButton as this game modified it: a finger's press fires its down, click and up events;
// a finger kept down for holdTime fires the held message. Messages go by name to targetObject.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public delegate void ButtonHandlerDelegate(tk2dButton iSource);

	public event ButtonHandlerDelegate OnClick;
	public event ButtonHandlerDelegate ButtonDownEvent;
	public event ButtonHandlerDelegate ButtonUpEvent;

	public GameObject targetObject;
	public string messageName = "";
	public string downMessageName = "";
	public string heldMessageName = "";
	public float holdTime = 1f;
	public bool isInputDeactivated { get; private set; }
	private float heldTime = -1f;

	public void SetInputDeactivated(bool iDeactivated)
	{
		isInputDeactivated = iDeactivated;
	}

	/// <summary>A finger lands on the button; nothing happens while it is hidden, switched off, its collider is off or its input is off.</summary>
	public bool Down()
	{
		if (isInputDeactivated || !enabled || !gameObject.activeInHierarchy || (collider != null && !collider.enabled))
			return false;
		if (ButtonDownEvent != null)
			ButtonDownEvent(this);
		Send(downMessageName);
		heldTime = 0f;
		return true;
	}

	private void Update()
	{
		if (heldTime < 0f)
			return;
		heldTime += Time.deltaTime;
		if (heldTime >= holdTime)
		{
			heldTime = -1f;
			Send(heldMessageName);
		}
	}

	/// <summary>The finger lifts: the up event, then the click.</summary>
	public void Up()
	{
		heldTime = -1f;
		if (ButtonUpEvent != null)
			ButtonUpEvent(this);
		FireOnClick();
	}

	/// <summary>A tap: down, then up and click.</summary>
	public bool Press()
	{
		if (!Down())
			return false;
		Up();
		return true;
	}

	public void FireOnClick()
	{
		if (OnClick != null)
			OnClick(this);
		Send(messageName);
	}

	private void Send(string iMessageName)
	{
		if (targetObject != null && iMessageName != "")
			targetObject.SendMessage(iMessageName, this, SendMessageOptions.DontRequireReceiver);
	}

	public void FireOnClick(tk2dButton iSource)
	{
		FireOnClick();
	}
}
