/*
 * Checks camera framing and hits after explosive weapons, using WeaponTests to select weapons and
 * to tap or flick at world points, and Engine.Step to advance time. AssertInView projects a world
 * point through Camera.main and accepts it only inside the 0 to 1 viewport square; z is not
 * checked. Random.seed is fixed in two tests so their explosions play out the same each run.
 */
using UnityEngine;
using Xunit;

public class BossInViewTests
{
	static BossScript Boss { get { return BossScript.GetBossObject(); } }

	static void AssertInView(Vector3 iPosition, string iWhat)
	{
		Vector3 seen = Camera.main.WorldToViewportPoint(iPosition);
		Assert.True(seen.x >= 0 && seen.x <= 1 && seen.y >= 0 && seen.y <= 1, iWhat + " off the screen at " + seen);
	}

	[Fact]
	public void AfterThreeBlastsTheBossIsInViewAndATapOnItsHeadHurtsAndAFlickedChairStaysInViewToBeDraggedAgain()
	{
		GameStart.NewGame();
		GameStart.WaitOutTheOfficeIntro();
		Random.seed = 1;
		// The starting weapon is kept so that the tap on the head after the blasts uses it and not
		// the dynamite.
		WeaponID first = GameStart.player.playerInfo.lastSelectedWeapon;
		WeaponTests.Select(WeaponID.Dynamite);
		for ( int i = 0; i < 3; i++ )
		{
			WeaponTests.Tap(WeaponTests.AboveHead);
			Engine.Step(3);
		}
		Engine.Step(30);
		AssertInView(WeaponTests.Part("Head"), "the head");
		AssertInView(Boss.transform.position, "the body");
		WeaponTests.Select(first);
		float hp = Boss.hp;
		WeaponTests.Tap(WeaponTests.AboveHead);
		Engine.Step(1);
		Assert.True(Boss.hp < hp, "the tap on the head missed");

		// flicked hard into the top right corner
		GameObject chair = GameObject.Find("StageHandler(Clone)/LEVEL_1(Clone)/Stage/Chair");
		// A touch from the chair to a point 6 right and 6 up flicks it; after 5 steps it must
		// still be on screen, and a new touch begun at its screen point must pick it up again.
		WeaponTests.Touch(chair.transform.position, chair.transform.position + new Vector3(6, 6, 0));
		Engine.Step(5);
		AssertInView(chair.transform.position, "the chair");
		Input.SetTouches(new Touch { position = Camera.main.WorldToScreenPoint(chair.transform.position), phase = TouchPhase.Began });
		Engine.Frame();
		Assert.True(chair.GetComponent<DraggableObject>().isBeingDragged);
	}

	[Fact]
	public void AfterExplosionsTheBossTurnsOnlyInItsPlaneAndEachRocketAtItsHeadHurts()
	{
		GameStart.NewGame();
		GameStart.WaitOutTheOfficeIntro();
		Random.seed = 2;
		WeaponTests.Select(WeaponID.Fireworks);
		for ( int i = 0; i < 5; i++ )
		{
			float hp = Boss.hp;
			WeaponTests.Tap(WeaponTests.Part("Head"));
			Engine.Step(2);
			Assert.True(Boss.hp < hp, "rocket " + i + " missed");
		}
		// The head and the body must share z to 3 decimal places, so the boss has not turned out
		// of its plane.
		Assert.Equal(Boss.transform.position.z, WeaponTests.Part("Head").z, 3);
	}

	[Fact]
	public void AGlowingDiscBouncesOffTheWallsAtItsSpeedAndIsGoneAfterItsBounces()
	{
		GameStart.NewGame();
		GameStart.WaitOutTheOfficeIntro();
		WeaponTests.Select(WeaponID.GlowingDisc);
		// over the boss's head, toward the right wall
		WeaponTests.Tap(new Vector3(5, 4, 0));
		GlowingDiscWeaponScript disc = Object.FindObjectOfType<GlowingDiscWeaponScript>();
		Engine.Step(1.5f);
		// The disc must be heading left, back from the right wall, at speed 8 to 3 decimal places;
		// 8 more steps later it must be gone.
		Assert.True(disc.rigidbody.velocity.x < 0, "bounced back: " + disc.rigidbody.velocity);
		Assert.Equal(8, disc.rigidbody.velocity.magnitude, 3);
		AssertInView(disc.transform.position, "the disc");
		Engine.Step(8);
		Assert.Null(Object.FindObjectOfType<GlowingDiscWeaponScript>());
	}
}
