// Stand-in for 2D Toolkit's tk2dButton as this game modified it: a finger's press fires its down, click and up events.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public delegate void ButtonHandlerDelegate(tk2dButton iSource);

	public event ButtonHandlerDelegate OnClick;
	public event ButtonHandlerDelegate ButtonDownEvent;
	public event ButtonHandlerDelegate ButtonUpEvent;

	public GameObject targetObject;
	public string messageName = "";
	public bool isInputDeactivated { get; private set; }

	public void SetInputDeactivated(bool iDeactivated)
	{
		isInputDeactivated = iDeactivated;
	}

	/// <summary>A finger lands on the button; nothing happens while it is hidden, disabled or its input is off.</summary>
	public bool Down()
	{
		if (!enabled || isInputDeactivated || !gameObject.activeInHierarchy)
			return false;
		if (ButtonDownEvent != null)
			ButtonDownEvent(this);
		return true;
	}

	/// <summary>The finger lifts: the up event, then the click.</summary>
	public void Up()
	{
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
		if (targetObject != null && messageName != "")
			targetObject.SendMessage(messageName, this, SendMessageOptions.DontRequireReceiver);
	}

	public void FireOnClick(tk2dButton iSource)
	{
		FireOnClick();
	}
}
