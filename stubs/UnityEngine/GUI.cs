// Stand-in for UnityEngine's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUIContent): nothing is drawn,
// no button is ever pressed, a text field returns its text. Also the text layout enums.
namespace UnityEngine;

/// <summary>
/// Layout enums plus GUI calls with fixed results; GUIStyle's copy constructor copies nothing, so a
/// style built from another keeps default fields, whereas Unity copies them.
/// </summary>
public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
public enum TextAlignment { Left, Center, Right }
public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

public class GUIStyle { public int fontSize; public FontStyle fontStyle; public TextAnchor alignment; public GUIStyle() { } public GUIStyle(GUIStyle other) { } }
public class GUIContent { public string text; public GUIContent() { } public GUIContent(string text) { this.text = text; } }
public sealed class GUILayoutOption { }

public static class GUI
{
	public static Color color = Color.white;
	public static bool enabled = true;
	public static bool Button(Rect position, string text) => false;
	public static void Label(Rect position, string text) { }
	public static void Box(Rect position, string text) { }
	public static string TextField(Rect position, string text) => text;
}

public static class GUILayout
{
	public static bool Button(string text, params GUILayoutOption[] options) => false;
	public static void Label(string text, params GUILayoutOption[] options) { }
	public static void Box(string text, params GUILayoutOption[] options) { }
	public static string TextField(string text, params GUILayoutOption[] options) => text;
	public static void BeginArea(Rect screenRect) { }
	public static void EndArea() { }
	public static void BeginVertical(params GUILayoutOption[] options) { }
	public static void EndVertical() { }
	public static void BeginHorizontal(params GUILayoutOption[] options) { }
	public static void EndHorizontal() { }
	public static void FlexibleSpace() { }
	public static void Space(float pixels) { }
}
