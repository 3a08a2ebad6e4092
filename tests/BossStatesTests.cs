using UnityEngine;
using Xunit;

/// <summary>
/// The boss's states in play: no free wake-up when the countdown ends, viruses that hurt the
/// standing boss, and one trail on a Dredd follow-up bullet.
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
		float start = Time.time;
		for ( int i = 0; i < 100 && !Boss.isDead; i++ )
			WeaponTests.Tap(WeaponTests.AboveHead);
		Assert.True(Time.time - start < 3, "killed " + (Time.time - start) + " s after the tap to start");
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
		Assert.Equal(Boss.hpMax - 5, Boss.hp);
		Assert.Equal(BossExpression.Normal, WeaponTests.Face);
		WeaponTests.Tap(Vector3.left * 3);
		Engine.Step(2);
		Assert.Equal(Boss.hpMax - 10, Boss.hp);
	}

	[Fact]
	public void ADreddFollowUpBulletCarriesOneTrail()
	{
		GameStart.NewGame();
		Random.seed = 0;
		WeaponTests.Select(WeaponID.Dredd);
		WeaponTests.Tap(WeaponTests.AboveHead);
		DreddWeaponScript followUp = null;
		for ( int i = 0; i < 60 && followUp == null; i++ )
		{
			Engine.Frame();
			followUp = System.Array.Find(Object.FindObjectsOfType<DreddWeaponScript>(), b => b.name.EndsWith("(Clone)(Clone)"));
		}
		Assert.NotNull(followUp);
		Assert.Single(System.Array.FindAll(followUp.GetComponentsInChildren<Transform>(), t => t.name == "BulletTrail(Clone)"));
	}
}
