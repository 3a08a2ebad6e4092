/*
 * Tests starting and saving: a first launch creates a new game with its models, catalogs and
 * starting player, what the player earns survives a restart, and saves rotate over three slot
 * files, so a damaged slot falls back to an older one and damage to every slot leads to a new
 * game.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartAndSaveTests
{
	[Fact]
	public void StartingOnACleanDeviceMakesANewGameWithItsModelsAndCatalogs()
	{
		GameModel game = GameStart.FirstLaunch();

		Assert.True(game.isNewGame);
		Assert.True(game.isGameLoaded);
		Assert.NotNull(StatsModel.instance);
		Assert.Equal(System.Enum.GetValues(typeof(WeaponID)).Length, game.allWeaponIDs.Length);
		Assert.Equal(GHConst.STAGE_ID_COUNT, game.allStageIDs.Length);
		Assert.Equal(1, game.playerModel.playerInfo.level);
		Assert.Equal("Intern", game.playerModel.playerInfo.rankInfo.GetRankTitle());
		Assert.Equal(18, game.serverVars.IAPAmount.Length);
		Assert.Contains(Debug.lines, l => l.StartsWith("New game"));
	}

	[Fact]
	public void WhatThePlayerEarnedComesBackAfterLeavingAndStartingAgain()
	{
		GameStart.FirstLaunch();
		GameStart.player.AddCoins(120, IncomeType.BOSS_KILL);
		GameStart.player.AddDiamonds(40, IncomeType.IAP);
		GameStart.player.AddHearts(3, IncomeType.ADS);
		GameStart.player.AddXP(150);
		// One boss kill with the fan, which the restored kill count and the multiplier of 1.01
		// reflect after the restart.
		WeaponManager.BossDeathDelegate(false, WeaponID.Fan, null, false);
		System.DateTime installed = GameStart.player.playerInfo.installedDateTime;

		GameModel game = GameStart.Restart();

		PlayerInfo player = game.playerModel.playerInfo;
		Assert.False(game.isNewGame);
		Assert.Equal(1, game.saveModel.saveCount);
		Assert.Equal(120, player.coins);
		Assert.Equal(41, player.diamonds);
		Assert.Equal(3, player.revives);
		// The 150 XP added at level 1 come back as level 2 with 50 XP.
		Assert.Equal(2, player.level);
		Assert.Equal(50, player.xp);
		Assert.Equal(1, player.totalKillCount);
		Assert.Equal(1.01, player.multiplier, 6);
		Assert.Equal(installed, player.installedDateTime);
	}

	[Fact]
	public void SavesRotateOverThreeSlotsAndADamagedSlotFallsBackToAnOlderOne()
	{
		GameStart.FirstLaunch();
		for (int i = 1; i <= 4; i++)
		{
			GameStart.player.AddCoins(10, IncomeType.BOSS_KILL);
			GameStart.Restart();
		}
		// four saves: slot 1, 2, 0, then slot 1 again holds the newest
		Assert.Equal(4, GameModel.instance.saveModel.saveCount);
		Assert.Equal(3, Directory.GetFiles(GameStart.saveFolder, "*.adat").Length);

		// Damaging slot 1, the newest, makes the next boot load the previous save, with count 3
		// and 30 coins.
		File.WriteAllText(Path.Combine(GameStart.saveFolder, GHConst.SAVE_FILE_NAME + "1" + GHConst.SAVE_FILE_NAME_EXTENSION), "damaged");
		GameModel game = GameStart.Boot();
		Assert.Equal(3, game.saveModel.saveCount);
		Assert.Equal(30, game.playerModel.playerInfo.coins);

		// With every slot damaged the boot starts a new game with no coins.
		foreach (string file in Directory.GetFiles(GameStart.saveFolder, "*.adat"))
			File.WriteAllText(file, "damaged");
		game = GameStart.Boot();
		Assert.True(game.isNewGame);
		Assert.Equal(0, game.playerModel.playerInfo.coins);
	}
}
