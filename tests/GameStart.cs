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

	/// <summary>
	/// A player who installed the game, met its intro tutorial on the first launch and came back:
	/// the other areas' tests start here.
	/// </summary>
	public static GameModel NewGame()
	{
		FirstLaunch();
		Restart();
		// the office's intro holds the game paused for a moment; the player waits it out
		while ( GameModel.isPaused )
			Engine.Frame();
		return GameModel.instance;
	}

	/// <summary>
	/// The player waits until the office's intro has sprung its boss up beside the tap-to-start button.
	/// </summary>
	public static void WaitOutTheOfficeIntro()
	{
		while ( GameObject.Find("HUD/TapToStartButton(Clone)") == null )
			Engine.Frame();
		Engine.Step(1);
	}

	/// <summary>
	/// The player closes the level-up panels that the levels gained opened.
	/// </summary>
	public static void CloseLevelUpPanels()
	{
		while ( GameObject.Find("LevelUpPanel(Clone)") != null )
			Press("LevelUpPanel(Clone)/YesButton");
	}

	/// <summary>
	/// The game's first launch on a fresh device, where the intro tutorial starts.
	/// </summary>
	public static GameModel FirstLaunch()
	{
		saveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(saveFolder);
		ThePortal.GameServer.Reset();
		ThePortal.ConnectionManager.online = true;
		Prime31.StoreKitBinding.Reset();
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
		GameModel.changedLanguageDelegate = null;
		HUD.mainMenuStateChangedDelegate = null;
		GameModel.language = Language.EN;
		GameModel.allowNotification = false;
		Application.persistentDataPath = saveFolder;
		new GameObject("GameModel").AddComponent<GameModel>();
		Engine.Frame();
		return GameModel.instance;
	}

	/// <summary>
	/// A finger on the button at that object path, then a frame.
	/// </summary>
	public static void Press(string iPath)
	{
		GameObject target = GameObject.Find(iPath);
		Assert.True(target != null, "nothing shown at " + iPath);
		Assert.True(target.GetComponent<tk2dButton>().Press(), "the button at " + iPath + " took no press");
		Engine.Frame();
	}

	/// <summary>
	/// The text shown at that object path, or null when nothing is shown there.
	/// </summary>
	public static string TextAt(string iPath)
	{
		GameObject target = GameObject.Find(iPath);
		SpriteText text = target != null ? target.GetComponent<SpriteText>() : null;
		return text != null && text.IsVisible() ? text.Text : null;
	}

	public static PlayerModel player
	{
		get { return GameModel.instance.playerModel; }
	}
}
