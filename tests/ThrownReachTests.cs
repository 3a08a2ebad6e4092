/*
 * Checks that thrown and flying weapons reach boss parts past the office workers and near the
 * wall. Each test starts a new game and waits out the intro. The Missed helper taps the parts in
 * turn and compares boss health before and after each tap.
 */
using UnityEngine;
using Xunit;

public class ThrownReachTests
{
	/// <summary>
	/// Fetched again on every use, so it follows whatever boss object is current after NewGame.
	/// </summary>
	static BossScript Boss { get { return BossScript.GetBossObject(); } }

	/// <summary>
	/// Taps each part with the selected weapon, after the last one is gone, and says which taps did no harm.
	/// </summary>
	static string Missed(params string[] iParts)
	{
		string missed = "";
		foreach ( string part in iParts )
		{
			float hp = Boss.hp;
			WeaponTests.Tap(WeaponTests.Part(part));
			Engine.Step(1.5f);
			// Health that has not dropped counts as a miss; missed names collect with a trailing
			// space, so "" means every tap hurt.
			if ( Boss.hp >= hp )
				missed += part + " ";
			// Eight more seconds pass before the next part's baseline is read, so damage still
			// landing from one throw is not counted against the next.
			Engine.Step(8);
		}
		return missed;
	}

	[Fact]
	public void ArrowsAtTheLegsBodyAndHeadEachHurtPastTheWorkersAndALowSwipesSushiReachesTheBoss()
	{
		GameStart.NewGame();
		GameStart.WaitOutTheOfficeIntro();
		// A fixed seed keeps the random choices during the shots the same on every run.
		Random.seed = 3;
		Assert.Equal("", Missed("LeftLeg", "RightLeg", "Body", "Head"));

		WeaponTests.Select(WeaponID.Sushi);
		float hp = Boss.hp;
		Vector3 legs = WeaponTests.Part("LeftLeg");
		WeaponTests.Touch(new Vector3(-7.4f, legs.y, 0), legs);
		Engine.Step(2);
		Assert.True(Boss.hp < hp, "the sushi burst on the way");
	}

	[Fact]
	public void DiscsAtTheLegsBodyAndHeadEachHurtAndNearTheLeftWallSoDoArrowsAndDiscs()
	{
		GameStart.NewGame();
		GameStart.WaitOutTheOfficeIntro();
		Random.seed = 4;
		WeaponTests.Select(WeaponID.GlowingDisc);
		Assert.Equal("", Missed("LeftLeg", "Body", "Head"));

		// Moving the rigidbody puts the boss by the left wall, and the one-second step lets it
		// settle before the head is aimed at again.
		Boss.rigidbody.position = new Vector3(-8, Boss.transform.position.y, Boss.transform.position.z);
		Engine.Step(1);
		Assert.Equal("", Missed("Head"));
		WeaponTests.Select(WeaponID.Arrow);
		Assert.Equal("", Missed("Head"));
	}

	[Fact]
	public void ARocketFiredAboveTheBossBurstsAtTheWallAndIsGone()
	{
		GameStart.NewGame();
		GameStart.WaitOutTheOfficeIntro();
		WeaponTests.Select(WeaponID.Fireworks);
		WeaponTests.Tap(WeaponTests.Part("Head") + Vector3.up * 4);
		Engine.Step(3);
		Assert.Null(Object.FindObjectOfType<FireworksWeaponScript>());
		Assert.Equal(1, Object.FindObjectOfType<FireworksWeaponManager>().fireworksUsedCount);
	}

	[Fact]
	public void AChairFlickedUpRestsWhollyInView()
	{
		GameStart.NewGame();
		GameStart.WaitOutTheOfficeIntro();
		GameObject chair = GameObject.Find("StageHandler(Clone)/LEVEL_1(Clone)/Stage/Chair");
		WeaponTests.Touch(chair.transform.position, chair.transform.position + new Vector3(0, 8, 0));
		Engine.Step(5);
		Bounds seen = chair.GetComponent<Collider>().bounds;
		Assert.True(Camera.main.WorldToViewportPoint(seen.max).y <= 1, "the chair's top is off the screen at " + seen.max);
	}
}
