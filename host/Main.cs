// The engine's part: creates the game's start object, runs frames, and leaves the game as a player would.
// It is also the device: with its standard input redirected it reads the player's actions, one a line
// (press <object path>, type <text>, tap <x> <y>, drag <x1> <y1> <x2> <y2>, wait <seconds>, look), running
// frames between them.
// Usage: dotnet run --project host [-- frames [saveFolder]]
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class HostProgram
{
	const int FRAMES_AFTER_ACTION = 5;
	const int DRAG_STEPS = 5;

	public static void Main(string[] iArgs)
	{
		int frames = iArgs.Length > 0 ? int.Parse(iArgs[0]) : 150;
		string saveFolder = iArgs.Length > 1 ? iArgs[1] : Path.Combine(Directory.GetCurrentDirectory(), "save");
		Directory.CreateDirectory(saveFolder);

		Engine.Reset();
		Application.persistentDataPath = saveFolder;
		new GameObject("GameModel").AddComponent<GameModel>();
		if (Console.IsInputRedirected)
		{
			Engine.Frame();
			string line;
			while ((line = Console.ReadLine()) != null && !Engine.hasQuit)
			{
				if (line.Trim() == "")
					continue;
				Act(line.Trim());
				for (int i = 0; i < FRAMES_AFTER_ACTION; i++)
					Engine.Frame();
			}
		}
		else
		{
			for (int i = 0; i < frames; i++)
				Engine.Frame();
		}

		Engine.Pause(true);
		Engine.Quit();
	}

	static void Act(string iLine)
	{
		Console.WriteLine("> " + iLine);
		int space = iLine.IndexOf(' ');
		string action = space < 0 ? iLine : iLine.Substring(0, space);
		string argument = space < 0 ? "" : iLine.Substring(space + 1);
		switch (action)
		{
			case "press": Press(argument); break;
			case "type": Type(argument); break;
			case "wait": Engine.Step(float.Parse(argument, System.Globalization.CultureInfo.InvariantCulture)); break;
			case "look": Look(); break;
			case "tap": Touch(argument + " " + argument); break;
			case "drag": Touch(argument); break;
			default: Console.WriteLine("unknown action: " + action); break;
		}
	}

	/// <summary>A finger on the button at that object path.</summary>
	static void Press(string iPath)
	{
		GameObject target = GameObject.Find(iPath);
		tk2dButton button = target != null ? target.GetComponent<tk2dButton>() : null;
		UIButton uiButton = target != null ? target.GetComponent<UIButton>() : null;
		bool pressed = button != null ? button.Press() : uiButton != null && uiButton.Press();
		if (!pressed)
			Console.WriteLine("no button to press at " + iPath);
	}

	/// <summary>
	/// A finger put down at the first screen point, slid to the second in a few frames and lifted.
	/// </summary>
	static void Touch(string iPoints)
	{
		float[] p = iPoints.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
		Vector2 from = new Vector2(p[0], p[1]), to = new Vector2(p[2], p[3]);
		Input.SetTouches(new UnityEngine.Touch { position = from, phase = TouchPhase.Began });
		Engine.Frame();
		for (int i = 1; i <= DRAG_STEPS && from != to; i++)
		{
			Input.SetTouches(new UnityEngine.Touch { position = Vector2.Lerp(from, to, (float)i / DRAG_STEPS), phase = TouchPhase.Moved });
			Engine.Frame();
		}
		Input.SetTouches(new UnityEngine.Touch { position = to, phase = TouchPhase.Ended });
	}

	/// <summary>Types the text into the open keyboard and presses its done key.</summary>
	static void Type(string iText)
	{
		TouchScreenKeyboard keyboard = TouchScreenKeyboard.last;
		if (keyboard == null || !keyboard.active)
		{
			Console.WriteLine("no keyboard is open");
			return;
		}
		keyboard.text = iText;
		keyboard.done = true;
	}

	/// <summary>Prints each shown text by its object path.</summary>
	static void Look()
	{
		foreach (SpriteText text in UnityEngine.Object.FindObjectsOfType<SpriteText>().Where(t => t.IsVisible()))
			Console.WriteLine(PathOf(text.transform) + ": " + text.Text);
		BossScript boss = BossScript.GetBossObject();
		if (boss != null)
			Console.WriteLine("Boss: HP " + boss.hp + " of " + boss.hpMax + (boss.isDead ? ", dead" : ""));
	}

	static string PathOf(Transform iTransform)
	{
		return iTransform.parent == null ? iTransform.name : PathOf(iTransform.parent) + "/" + iTransform.name;
	}
}
