/*
 * Sets the device clock to the hours of the instant battles and checks that a crowned boss is
 * offered, that it wakes even a dead boss, and that it pays diamonds once per battle per day.
 * SetClockTo moves the clock through PlayerInfo.deviceTimeOffset, and KillCrownedBoss reports a
 * crowned death without hitting anything. Battle hours and completed battles are checked again
 * after a restart.
 */
using System;
using System.Linq;
using ThePortal;
using UnityEngine;
using Xunit;

public class InstantBattleTests
{
	/// <summary>
	/// Half past the hour on the device's clock as the server knows it.
	/// </summary>
	static void SetClockTo(int iHour)
	{
		// The offset is the gap from now to half past the given hour today, so the clock the game
		// reads stands mid-hour. The frame lets the HUD react to it.
		GameStart.player.playerInfo.deviceTimeOffset = DateTime.Today.AddHours(iHour).AddMinutes(30) - DateTime.Now;
		Engine.Frame();
	}

	static void KillCrownedBoss()
	{
		// The last argument marks the death as a crowned boss's.
		WeaponManager.BossDeathDelegate(false, default(WeaponID), null, true);
		Engine.Frame();
	}

	[Fact]
	public void AtItsHourACrownedBossIsOfferedAndItsDeathPaysTheDiamondsOnceADay()
	{
		GameStart.NewGame();
		InstantBattleModel battle = GameModel.instance.instantBattleModel;
		GameStart.player.playerInfo.SetLevel(GHConst.LEVEL_TO_UNLOCK_CROWN_BOSS);
		DateTime[] fireHours = NotificationServices.scheduledLocalNotifications.Select(n => n.fireDate).ToArray();
		// One second is added before taking the hour, so a fire date of 13:59:59 counts as hour
		// 14.
		Assert.Equal(new[] { battle.battle1Hour, battle.battle2Hour }, fireHours.Select(d => d.AddSeconds(1).Hour));

		// An hour early there is no button; at the battle hour the button appears, and pressing it
		// removes it and crowns the boss.
		SetClockTo(battle.battle1Hour - 1);
		Assert.Null(GameObject.Find("HUD/InstantCrownBossButton"));
		SetClockTo(battle.battle1Hour);
		GameStart.Press("HUD/InstantCrownBossButton");
		Assert.Null(GameObject.Find("HUD/InstantCrownBossButton"));
		Assert.True(battle.isCrowned);
		BossScript boss = BossScript.GetBossObject();
		Assert.True(boss.hasCrown);
		Assert.Equal(GameModel.instance.serverVars.instantBattleHP, boss.hp);

		// Killing the boss pays 5 diamonds and marks the first battle done; a second crowned death
		// that day pays nothing.
		boss.DamageBoss(boss.hp, boss.GetComponentInChildren<BodyPart>(), WeaponID.Fan, default(WoundID));
		Engine.Frame();
		Assert.Equal(5, GameStart.player.playerInfo.diamonds);
		Assert.True(battle.battle1Done);
		KillCrownedBoss();
		Assert.Equal(5, GameStart.player.playerInfo.diamonds);

		// the day's battles and hours are kept over a restart
		int hour = battle.battle1Hour;
		GameStart.Restart();
		battle = GameModel.instance.instantBattleModel;
		Assert.Equal(hour, battle.battle1Hour);
		SetClockTo(battle.battle1Hour);
		// the start's server time sync may already have offered the second battle by the real clock
		Assert.NotEqual(InstantBattleType.InstantBattle1, battle.currentInstantBattle);

		// The second battle is still open after the restart and pays its own 5.
		SetClockTo(battle.battle2Hour);
		GameStart.Press("HUD/InstantCrownBossButton");
		KillCrownedBoss();
		Assert.True(battle.battle2Done);
		Assert.Equal(5 + 5, GameStart.player.playerInfo.diamonds);
	}

	[Fact]
	public void AcceptingABattleWhileTheBossIsDeadWakesACrownedBoss()
	{
		GameStart.NewGame();
		GameStart.player.playerInfo.SetLevel(GHConst.LEVEL_TO_UNLOCK_CROWN_BOSS);
		BossScript dead = BossScript.GetBossObject();
		// The boss is killed before the battle is accepted; the accepted battle must bring a live,
		// crowned boss.
		dead.DamageBoss(dead.hp, dead.GetComponentInChildren<BodyPart>(), WeaponID.Fan, default(WoundID));
		SetClockTo(GameModel.instance.instantBattleModel.battle1Hour);
		GameStart.Press("HUD/InstantCrownBossButton");
		BossScript boss = BossScript.GetBossObject();
		Assert.False(boss.isDead);
		Assert.True(boss.hasCrown);
		Assert.Equal(GameModel.instance.serverVars.instantBattleHP, boss.hp);
	}

	[Fact]
	public void NoBattleIsOfferedBelowItsLevelOrWithoutTheServersDailyBattles()
	{
		GameStart.FirstLaunch();
		InstantBattleModel battle = GameModel.instance.instantBattleModel;
		SetClockTo(battle.battle1Hour);
		// A first-launch player is below the level for crowned bosses, so no button appears.
		Assert.Null(GameObject.Find("HUD/InstantCrownBossButton"));

		// Boot with no connection, and the button stays hidden even at the right level.
		ConnectionManager.online = false;
		GameStart.Boot();
		GameStart.player.playerInfo.SetLevel(GHConst.LEVEL_TO_UNLOCK_CROWN_BOSS);
		SetClockTo(GameModel.instance.instantBattleModel.battle1Hour);
		Assert.Null(GameObject.Find("HUD/InstantCrownBossButton"));
	}
}
