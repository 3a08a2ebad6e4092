/*
 * Checks what a restart keeps: synced settings at an offline start, store receipts and server
 * reward claims across a new process, both daily battles' pay, and the replay button's label.
 * RestartInANewProcess resets the fake store and server before restarting, as a real relaunch
 * would. Tap presses UIButtons, which GameStart.Press cannot handle.
 */
using System;
using Prime31;
using ThePortal;
using UnityEngine;
using Xunit;

public class KeptAcrossRestartTests
{
	static void Tap(string iPath)
	{
		// Like GameStart.Press, but for UIButton instead of tk2dButton.
		Assert.True(GameObject.Find(iPath).GetComponent<UIButton>().Press(), "the button at " + iPath + " took no press");
		Engine.Frame();
	}

	/// <summary>
	/// The player leaves and the device starts a new process: the store and the server start afresh.
	/// </summary>
	static void RestartInANewProcess()
	{
		// Resets the fake server and store first, so any state they keep in the process is gone;
		// only what the game saved survives.
		GameServer.Reset();
		StoreKitBinding.Reset();
		GameStart.Restart();
	}

	[Fact]
	public void SyncedSettingsHoldAtAnOfflineStart()
	{
		GameStart.NewGame();
		ConnectionManager.online = false;
		GameStart.Restart();
		GameStart.Press("HUD/HeartButton");
		GameStart.Press("AlertPanel(Clone)/YesButton");
		Assert.Equal("Watch a video for 25 free", GameStart.TextAt("FundingPanel(Clone)/Free/Description"));
	}

	[Fact]
	public void TheStoreAndTheServerKeepReceiptsAndClaimsAcrossProcesses()
	{
		GameStart.NewGame();
		// The purchase goes through offline; once online, the like reward pays 5 diamonds at once.
		StoreKitBinding.paid = true;
		ConnectionManager.online = false;
		GameStart.Press("HUD/HeartButton");
		GameStart.Press("AlertPanel(Clone)/YesButton");
		Tap("FundingPanel(Clone)/Cheapest");
		ConnectionManager.online = true;
		AdsModel.instance.ShowEvtaZoAds(EvtaZoRewardType.LikeFacebook);
		GameStart.Press("AlertPanel(Clone)/YesButton");
		Assert.Equal(5, GameStart.player.playerInfo.diamonds);

		RestartInANewProcess();
		// After relaunching, the offline purchase adds 54 more, and the player is not flagged.
		Assert.Equal(5 + 54, GameStart.player.playerInfo.diamonds);
		Assert.Null(GameStart.player.playerInfo.hackerType);
		AdsModel.instance.ShowEvtaZoAds(EvtaZoRewardType.LikeFacebook);
		GameStart.Press("AlertPanel(Clone)/YesButton");
		// The same reward cannot be claimed twice, and a further relaunch adds nothing.
		Assert.Equal("This reward was already claimed", GameStart.TextAt("AlertPanel(Clone)/Description"));
		RestartInANewProcess();
		Assert.Equal(5 + 54, GameStart.player.playerInfo.diamonds);
	}

	[Fact]
	public void BothOfTheDaysInstantBattlesPay()
	{
		GameStart.NewGame();
		InstantBattleModel battle = GameModel.instance.instantBattleModel;
		GameStart.player.playerInfo.SetLevel(GHConst.LEVEL_TO_UNLOCK_CROWN_BOSS);
		// Sets the clock to each battle hour in turn, accepts the battle and reports a crowned
		// death; each battle pays 5.
		foreach (int hour in new[] { battle.battle1Hour, battle.battle2Hour })
		{
			GameStart.player.playerInfo.deviceTimeOffset = DateTime.Today.AddHours(hour).AddMinutes(30) - DateTime.Now;
			Engine.Frame();
			GameStart.Press("HUD/InstantCrownBossButton");
			WeaponManager.BossDeathDelegate(false, default(WeaponID), null, true);
			Engine.Frame();
		}
		Assert.Equal(2 * 5, GameStart.player.playerInfo.diamonds);
	}

	[Fact]
	public void TheReplayButtonShowsItsLabel()
	{
		GameStart.NewGame();
		// The ad chance is set to 0 before the death.
		GameModel.instance.serverVars.bossDeathAdsChance = 0;
		GameStart.player.playerInfo.SetLevel(GHConst.LEVEL_TO_BE_SHOWN_EVERYPLAY);
		GameStart.Restart();
		WeaponManager.BossDeathDelegate(false, default(WeaponID), null, false);
		// Waits out the recording delay before the replay button's label is read.
		Engine.Step(GHConst.RECORDING_DELAY + 0.1f);
		Assert.Equal("Replay", GameStart.TextAt("HUD/ReplayButton/Text"));
	}
}
