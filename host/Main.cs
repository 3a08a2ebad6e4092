// The engine's part: creates the game's start object, runs frames, and leaves the game as a player would.
// Usage: dotnet run --project host [-- frames [saveFolder]]
using System;
using System.IO;
using UnityEngine;

public static class HostProgram
{
	public static void Main(string[] iArgs)
	{
		int frames = iArgs.Length > 0 ? int.Parse(iArgs[0]) : 150;
		string saveFolder = iArgs.Length > 1 ? iArgs[1] : Path.Combine(Directory.GetCurrentDirectory(), "save");
		Directory.CreateDirectory(saveFolder);

		Engine.Reset();
		Application.persistentDataPath = saveFolder;
		new GameObject("GameModel").AddComponent<GameModel>();
		for (int i = 0; i < frames; i++)
			Engine.Frame();

		Engine.Pause(true);
		Engine.Quit();
	}
}
