using UnityEngine;
using Xunit;

/// <summary>
/// The boss's round: its death and waking it with a heart, staying on the stage, its menu; and
/// the office chair dragged on its spring.
/// </summary>
public class BossRoundTests
{
	static BossScript Boss { get { return WeaponTests.Boss; } }

	static void KillByTaps()
	{
		for ( int i = 0; i < 100 && !Boss.isDead; i++ )
			WeaponTests.Tap(WeaponTests.AboveHead);
		Assert.True(Boss.isDead);
	}

	[Fact]
	public void TheHeartButtonSpendsAHeartToWakeTheDeadBossAndWithoutHeartsOffersThem()
	{
		GameStart.NewGame();
		Random.seed = 1;
		GameStart.player.AddHearts(1, IncomeType.IAP);
		KillByTaps();
		GameStart.Press("HUD/HeartButton");
		Assert.Equal("0", GameStart.TextAt("HUD/HeartButton/HeartText"));
		Assert.Null(GameObject.Find("AlertPanel(Clone)"));
		Assert.Equal(Boss.hpMax, Boss.hp);
		WeaponTests.Tap(WeaponTests.AboveHead);
		Engine.Step(1);
		Assert.True(Boss.hp < Boss.hpMax);

		KillByTaps();
		GameStart.Press("HUD/HeartButton");
		Assert.NotNull(GameObject.Find("AlertPanel(Clone)"));
		Assert.True(Boss.isDead);
	}
}
