/*
 * Compares a game started online, where the player info is synced with the server, server settings
 * are loaded and the device clock offset is measured, with one booted offline that keeps its local
 * defaults.
 */
using System;
using ThePortal;
using Xunit;

public class ServerTests
{
	[Fact]
	public void AtTheStartThePlayerSettingsAndTimeAreSyncedWithTheServer()
	{
		bool? firstSync = null;
		// The delegate reports whether a sync was the first one; firstSync stays null until the
		// delegate is called.
		PlayerModel.playerSyncedDelegate = iFirst => firstSync = iFirst;
		GameModel game = GameStart.NewGame();
		PlayerInfo player = GameStart.player.playerInfo;

		Assert.Equal(GameServer.token, player.evtaZoToken);
		Assert.True(GameStart.player.playerInfoSynced);
		Assert.True(firstSync);
		Assert.Null(player.hackerType);
		Assert.Equal(150, game.serverVars.freeCoinTaskRewardAmount);
		Assert.True(game.isConnectedToGHServer);
		Assert.True(Math.Abs(player.deviceTimeOffset.TotalSeconds) < 5);

		// A sync called with false does not call the delegate, while a call with true reports a
		// sync that was not the first.
		firstSync = null;
		GameStart.player.SyncPlayerModel(false);
		Assert.Null(firstSync);
		GameStart.player.SyncPlayerModel(true);
		Assert.False(firstSync);
		PlayerModel.playerSyncedDelegate = null;
	}

	[Fact]
	public void WithoutAConnectionTheGameKeepsItsOwnSettings()
	{
		GameStart.FirstLaunch();
		bool? firstSync = null;
		PlayerModel.playerSyncedDelegate = iFirst => firstSync = iFirst;
		// Offline before the boot, so no token, sync or time offset is set and the default reward
		// of 100 remains.
		ConnectionManager.online = false;
		GameModel game = GameStart.Boot();

		Assert.Null(GameStart.player.playerInfo.evtaZoToken);
		Assert.False(GameStart.player.playerInfoSynced);
		Assert.Null(firstSync);
		Assert.Equal(100, game.serverVars.freeCoinTaskRewardAmount);
		Assert.False(game.isConnectedToGHServer);
		Assert.Equal(TimeSpan.Zero, GameStart.player.playerInfo.deviceTimeOffset);
		PlayerModel.playerSyncedDelegate = null;
	}
}
