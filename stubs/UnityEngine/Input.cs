// Stand-in for UnityEngine.Input, Touch and TouchScreenKeyboard. Host and tests set the state:
//   TouchScreenKeyboard.last - the keyboard opened last (set its text/done to type).
//   Input.SetTouches(params Touch[]) - the touches seen from the next frame on; after a frame Began/Moved
//     touches become Stationary and Ended/Canceled ones are gone.
//   Input.SetMouse(Vector3 position, bool down) - button 0; GetMouseButtonDown/Up are true for one frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch
{
	public int fingerId;
	public Vector2 position, deltaPosition;
	public float deltaTime;
	public int tapCount;
	public TouchPhase phase;
}

public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Menu = 319, Mouse0 = 323, Mouse1 = 324 }

public static class Input
{
	static Touch[] touchList = new Touch[0];
	static bool fresh, mouseDown, mouseWasDown, downEdge, upEdge;
	public static Vector3 mousePosition { get; private set; }
	public static Vector3 acceleration { get; set; } = new Vector3(0, -1, 0);
	public static bool multiTouchEnabled { get; set; } = true;

	public static void SetTouches(params Touch[] touches) { touchList = touches ?? new Touch[0]; fresh = true; }
	public static void SetMouse(Vector3 position, bool down) { mousePosition = position; mouseDown = down; }

	public static int touchCount => touchList.Length;
	public static Touch[] touches => (Touch[])touchList.Clone();
	public static Touch GetTouch(int index) => touchList[index];
	public static bool GetMouseButton(int button) => button == 0 && mouseDown;
	public static bool GetMouseButtonDown(int button) => button == 0 && downEdge;
	public static bool GetMouseButtonUp(int button) => button == 0 && upEdge;
	public static bool GetKey(KeyCode key) => false;
	public static bool GetKeyDown(KeyCode key) => false;
	public static bool GetKeyUp(KeyCode key) => false;

	internal static void NextFrame()
	{
		if (!fresh)
			touchList = touchList.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
				.Select(t => { t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; return t; }).ToArray();
		fresh = false;
		downEdge = mouseDown && !mouseWasDown;
		upEdge = !mouseDown && mouseWasDown;
		mouseWasDown = mouseDown;
	}
	internal static void Reset()
	{
		touchList = new Touch[0];
		fresh = mouseDown = mouseWasDown = downEdge = upEdge = false;
		mousePosition = Vector3.zero;
		acceleration = new Vector3(0, -1, 0);
		TouchScreenKeyboard.last = null;
	}
}

public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

public class TouchScreenKeyboard
{
	public string text;
	public bool done, active = true, wasCanceled;
	public static bool hideInput;
	public static TouchScreenKeyboard last; // stand-in hook: the keyboard opened last, for tests to type into
	public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default,
		bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "") =>
		last = new TouchScreenKeyboard { text = text };
}
