/*
 * Plays one tennis-racket round against the boss with the shared WeaponTests helpers, and checks
 * the ball, sounds, boss damage, racket wear and achievement counts in a single sequence.
 */
using UnityEngine;
using Xunit;
using static WeaponTests;

public class TennisTests
{
	[Fact]
	public void ARacketSwungAtTheBossReturnsItsBallTearsOnTheFirstHitAndBreaksOnTheFourthCountingItsAchievements()
	{
		GameStart.NewGame();
		Select(WeaponID.TennisRacketA);
		Vector3 left = AboveHead + Vector3.left * 2, right = AboveHead + Vector3.right * 2;
		Tap(left);
		GameObject racket = Object.FindObjectOfType<TennisRacketWeaponScript>().gameObject;
		Engine.Frame();
		TennisBallScript ball = Object.FindObjectOfType<TennisBallScript>();
		Assert.True(ball.objectivePS.activeSelf);
		// The counter may have no entry before its first increment, so zero is read in that case;
		// the final check expects exactly one more.
		int destroyed = Achievements.progress.ContainsKey(Achievements._21_KK) ? Achievements.progress[Achievements._21_KK] : 0;

		Touch(racket.transform.position, AboveHead);
		Engine.Step(0.5f);
		Assert.True(ball == null);
		Assert.Equal(1, Played("TennisRacketTearing"));
		Assert.Equal(1, Played("TennisBallHit"));
		Engine.Step(1.5f);
		Assert.Equal(Boss.hpMax - 10, Boss.hp);

		// The swings alternate between the left and right targets; with the first swing they make
		// four hits of 10 each, which gives hpMax − 40.
		for ( int i = 0; i < 3; i++ )
		{
			Touch(racket.transform.position, i % 2 == 0 ? left : right);
			Engine.Step(2);
		}
		Assert.Equal(Boss.hpMax - 40, Boss.hp);
		Assert.True(racket == null);
		Assert.Equal(1, Achievements.progress["RacketDestroyTennisRacketA"]);
		Assert.Equal(destroyed + 1, Achievements.progress[Achievements._21_KK]);
	}
}
