using UnityEngine;
using System;

/// <summary>
/// The on-screen stick: tells its listeners when its button is pressed and released.
/// </summary>
public class Joystick : MonoBehaviour
{
	public event Action OnPress;
	public event Action OnRelease;

	private void Start()
	{
		tk2dButton button = GetComponent<tk2dButton>();
		button.ButtonDownEvent += ButtonDownHandler;
		button.ButtonUpEvent += ButtonUpHandler;
	}

	private void ButtonDownHandler(tk2dButton iButton)
	{
		if (OnPress != null)
			OnPress();
	}

	private void ButtonUpHandler(tk2dButton iButton)
	{
		if (OnRelease != null)
			OnRelease();
	}
}
