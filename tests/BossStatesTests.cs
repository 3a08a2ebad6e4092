/*
 * Checks two boss states in play: a boss killed during the start countdown stays dead until a
 * heart is spent, and viruses aimed at the standing boss hurt it. Each test starts its own game
 * and reaches the boss through WeaponTests.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The boss's states in play: no free wake-up when the countdown ends, and viruses that hurt the
/// standing boss.
/// </summary>
public class BossStatesTests
{
	static BossScript Boss { get { return WeaponTests.Boss; } }

	[Fact]
	public void ABossKilledBeforeTheCountdownEndsStaysDeadUntilAHeartWakesIt()
	{
		GameStart.NewGame();
		GameStart.WaitOutTheOfficeIntro();
		Random.seed = 1;
		GameStart.player.AddHearts(1, IncomeType.IAP);
		GameStart.Press("HUD/TapToStartButton(Clone)");
		// Kept, so the kill can be timed from the tap to start; the assert's message reports the
		// elapsed seconds.
		float start = Time.time;
		for ( int i = 0; i < 100 && !Boss.isDead; i++ )
			WeaponTests.Tap(WeaponTests.AboveHead);
		Assert.True(Time.time - start < 3, "killed " + (Time.time - start) + " s after the tap to start");
		// Four seconds more takes play past the countdown, and the boss must still be dead with hp
		// 0.
		Engine.Step(4);
		Assert.Equal(0, Boss.hp);
		Assert.Equal(BossExpression.Dead, WeaponTests.Face);

		GameStart.Press("HUD/HeartButton");
		Assert.Equal("0", GameStart.TextAt("HUD/HeartButton/HeartText"));
		Assert.Equal(Boss.hpMax, Boss.hp);
	}

	[Fact]
	public void VirusesSentAtTheStandingBossHurtItAndItsFaceComesBackToNormal()
	{
		GameStart.NewGame();
		WeaponTests.Select(WeaponID.VirusRegular);
		WeaponTests.Tap(Vector3.left * 3);
		Engine.Step(2);
		// Each virus takes 5 hp after its two seconds, so two of them leave the boss 10 below its
		// maximum.
		Assert.Equal(Boss.hpMax - 5, Boss.hp);
		Assert.Equal(BossExpression.Normal, WeaponTests.Face);
		WeaponTests.Tap(Vector3.left * 3);
		Engine.Step(2);
		Assert.Equal(Boss.hpMax - 10, Boss.hp);
	}
}
