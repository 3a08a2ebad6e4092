// Stand-in for UnityEngine.Application, Debug and Screen. Test hooks: Application.persistentDataPath is
// settable (default: a folder under the system temp dir), Application.openedURLs records OpenURL calls,
// Debug.lines keeps every logged line, Screen.width/height are settable. Engine.Reset restores defaults
// (but keeps persistentDataPath).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine;

/// <summary>
/// Imitates the engine's application, log and screen state with settable statics; OpenURL,
/// LoadLevel and SetResolution only record or log, where Unity opens, loads or applies.
/// </summary>
public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
public enum SystemLanguage
{
	Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
	Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
	Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
	Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
}

public static class Application
{
	static string dataDir = Path.Combine(Path.GetTempPath(), "unity-standin", "persistent");
	/// <summary>
	/// Settable, and makes its folder on each read, unlike Unity's read-only path.
	/// </summary>
	public static string persistentDataPath { get { Directory.CreateDirectory(dataDir); return dataDir; } set => dataDir = value; }
	public static string dataPath => AppContext.BaseDirectory;
	public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
	public static SystemLanguage systemLanguage = SystemLanguage.English;
	public static string version = "1.0";
	public static string unityVersion => "4.6.0f1";
	public static bool isEditor => false;
	public static bool isPlaying => true;
	public static bool isMobilePlatform => platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.Android;
	public static int targetFrameRate = -1;
	public static string loadedLevelName = "";
	public static readonly List<string> openedURLs = new List<string>();
	public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("OpenURL " + url); }
	public static void Quit() => Engine.Quit();
	public static void LoadLevel(string name) { loadedLevelName = name; Debug.Log("LoadLevel " + name); }
	internal static void Reset()
	{
		platform = RuntimePlatform.LinuxPlayer; systemLanguage = SystemLanguage.English; version = "1.0";
		targetFrameRate = -1; loadedLevelName = ""; openedURLs.Clear();
	}
}

public static class Debug
{
	public static readonly List<string> lines = new List<string>();
	/// <summary>
	/// Always false here, whatever the build.
	/// </summary>
	public static bool isDebugBuild => false;
	static void Write(string line) { lines.Add(line); Console.Out.WriteLine(line); }
	public static void Log(object message) => Write(message?.ToString() ?? "Null");
	public static void Log(object message, Object context) => Log(message);
	public static void LogWarning(object message) => Write("Warning: " + message);
	public static void LogWarning(object message, Object context) => LogWarning(message);
	public static void LogError(object message) => Write("Error: " + message);
	public static void LogError(object message, Object context) => LogError(message);
	public static void LogException(Exception exception) => Write("Exception: " + exception);
	public static void LogException(Exception exception, Object context) => LogException(exception);
	public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0f) { }
	public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0f) { }
}

public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }

public static class Screen
{
	public static int width = 1136, height = 640;
	public static float dpi = 326f;
	public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	public static int sleepTimeout;
	/// <summary>
	/// Takes effect at once and ignores fullscreen, where Unity applies a new resolution only after
	/// the current frame.
	/// </summary>
	public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	internal static void Reset() { width = 1136; height = 640; dpi = 326f; orientation = ScreenOrientation.LandscapeLeft; }
}
