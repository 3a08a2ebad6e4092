using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StageTests
{
	const string PAGE = "HUD/MainMenu/StagesPage/";

	/// <summary>
	/// The device's clock moves on by that many seconds.
	/// </summary>
	static void TimePasses(double iSeconds)
	{
		PlayerInfo info = GameStart.player.playerInfo;
		info.UpdateDeviceTimeOffset(info.deviceTimeOffset + TimeSpan.FromSeconds(iSeconds));
		Engine.Step(1.5f);
	}

	[Fact]
	public void AStageIsBoughtArrivesOnATimerThatSurvivesARestartAndIsSelectedFromItsTile()
	{
		GameStart.NewGame();
		Assert.NotNull(GameObject.Find("StageHandler(Clone)/LEVEL_1(Clone)"));
		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/StagesTab");
		StageInfo aquarium = GameModel.instance.stageModel.GetStageInfo(StageID.AQUARIUM);
		Assert.Equal("Aquarium", GameStart.TextAt(PAGE + "AQUARIUM/Name"));
		Assert.Equal("5000", GameStart.TextAt(PAGE + "AQUARIUM/Buy/Price"));
		Assert.Null(GameStart.TextAt(PAGE + "LEVEL_1/Buy/Price"));

		// a locked stage pressed is not selected; too few coins buy nothing
		WeaponShopTests.Tap(PAGE + "AQUARIUM");
		Assert.NotNull(GameObject.Find("StageHandler(Clone)/LEVEL_1(Clone)"));
		WeaponShopTests.Tap(PAGE + "AQUARIUM/Buy");
		Assert.Equal(StageState.LOCKED, aquarium.stageState);

		GameStart.player.AddCoins(6000, IncomeType.STAGE_DROP_PICKED_UP);
		float coins = GameStart.player.playerInfo.coins;
		WeaponShopTests.Tap(PAGE + "AQUARIUM/Buy");
		Assert.Equal(coins - 5000, GameStart.player.playerInfo.coins);
		Assert.Equal(StageState.UNDER_CONSTRUCTION, aquarium.stageState);
		Assert.Null(GameStart.TextAt(PAGE + "AQUARIUM/Buy/Price"));
		TimePasses(60);
		Assert.Equal("00:59:00", GameStart.TextAt(PAGE + "AQUARIUM/ArrivalTimer"));

		GameStart.Restart();
		aquarium = GameModel.instance.stageModel.GetStageInfo(StageID.AQUARIUM);
		Assert.Equal(StageState.UNDER_CONSTRUCTION, aquarium.stageState);
		TimePasses(3600);
		Assert.Equal(StageState.UNLOCKED, aquarium.stageState);
		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/StagesTab");
		Assert.Null(GameStart.TextAt(PAGE + "AQUARIUM/ArrivalTimer"));

		// the open stage pressed replaces the office, tells the listeners and is kept
		List<StageID> changes = new List<StageID>();
		StageHandler.stageChangedDelegate += changes.Add;
		WeaponShopTests.Tap(PAGE + "AQUARIUM");
		Assert.Equal(new[] { StageID.AQUARIUM }, changes);
		Assert.Null(GameObject.Find("StageHandler(Clone)/LEVEL_1(Clone)"));
		Assert.NotNull(GameObject.Find("StageHandler(Clone)/AQUARIUM(Clone)"));
		GameStart.Restart();
		Assert.NotNull(GameObject.Find("StageHandler(Clone)/AQUARIUM(Clone)"));
	}
}
