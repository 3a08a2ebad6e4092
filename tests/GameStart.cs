using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the game as host does: a fresh engine, a save folder of the test's own, and the game's
/// start object.
/// </summary>
public static class GameStart
{
	public static string saveFolder;

	public static GameModel NewGame()
	{
		saveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(saveFolder);
		return Boot();
	}

	/// <summary>
	/// The player leaves the game and starts it again on the same device.
	/// </summary>
	public static GameModel Restart()
	{
		Engine.Pause(true);
		Engine.Quit();
		return Boot();
	}

	/// <summary>
	/// Starts the game again without it having been left, so it saves nothing first.
	/// </summary>
	public static GameModel Boot()
	{
		Engine.Reset();
		Engine.throwExceptions = true;
		GameModel.updateCoinsDelegate = null;
		GameModel.updateDiamondsDelegate = null;
		GameModel.updateHeartsDelegate = null;
		PlayerInfo.updateXPDelegate = null;
		PlayerInfo.updateMultiplierDelegate = null;
		Application.persistentDataPath = saveFolder;
		new GameObject("GameModel").AddComponent<GameModel>();
		Engine.Frame();
		return GameModel.instance;
	}

	public static PlayerModel player
	{
		get { return GameModel.instance.playerModel; }
	}
}
