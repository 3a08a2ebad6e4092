// Stand-in for EZ GUI's UIButton and its POINTER_INFO: a finger's press reaches every input delegate.
using UnityEngine;

public struct POINTER_INFO
{
	public enum INPUT_EVENT { NO_CHANGE, PRESS, RELEASE, TAP, MOVE, DRAG }

	public INPUT_EVENT evt;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public class UIButton : MonoBehaviour
{
	private EZInputDelegate inputDelegates;

	public void AddInputDelegate(EZInputDelegate iDelegate)
	{
		inputDelegates += iDelegate;
	}

	public void RemoveInputDelegate(EZInputDelegate iDelegate)
	{
		inputDelegates -= iDelegate;
	}

	/// <summary>A tap: the press, then the tap event; nothing while the button is off or hidden.</summary>
	public bool Press()
	{
		if (!enabled || !gameObject.activeInHierarchy)
			return false;
		Send(POINTER_INFO.INPUT_EVENT.PRESS);
		Send(POINTER_INFO.INPUT_EVENT.TAP);
		return true;
	}

	private void Send(POINTER_INFO.INPUT_EVENT iEvent)
	{
		POINTER_INFO ptr = new POINTER_INFO();
		ptr.evt = iEvent;
		if (inputDelegates != null)
			inputDelegates(ref ptr);
	}
}
