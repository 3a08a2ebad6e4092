/*
 * Checks how thrown, placed and held weapons hurt the boss. Each test starts a new game, selects a
 * weapon with the class's shared helpers, and taps or touches near the boss. Damage is read as
 * hpMax minus fixed amounts after Engine steps, and sounds, logged lines and spawned objects found
 * by name confirm each effect.
 */
using UnityEngine;
using Xunit;

public partial class WeaponTests
{
	[Fact]
	public void AThrownSaiStabsTheBossAndAnUmbrellaToothpickComesInARandomColour()
	{
		GameStart.NewGame();
		Select(WeaponID.ThrowingSai);
		Tap(AboveHead);
		Engine.Step(1);
		// The sai does 15, and the umbrella toothpick then adds 5, which brings the total to hpMax
		// − 20.
		Assert.Equal(Boss.hpMax - 15, Boss.hp);
		// The sai stays stuck in the boss, parented to the Head part.
		Assert.Equal("Head", Object.FindObjectOfType<ThrowingSaiWeaponScript>().transform.parent.name);

		Select(WeaponID.ToothpickUmbrella);
		Tap(AboveHead);
		Engine.Step(1);
		Assert.Equal(Boss.hpMax - 20, Boss.hp);
		// Only the sprite name's prefix is fixed; the rest varies with the random colour.
		Assert.StartsWith("03C2_", Object.FindObjectOfType<ToothpickWeaponScript>().GetComponent<tk2dSprite>().spriteName);
	}

	[Fact]
	public void AZombieBitesTheBossOnContactWithItsSoundAndOnceMoreWhileItStays()
	{
		GameStart.NewGame();
		Select(WeaponID.Zombie);
		Tap(AboveHead);
		Engine.Step(1);
		Assert.Equal(Boss.hpMax - 20, Boss.hp);
		// Two plays of the surprise sound match the contact bite and the second bite while the
		// zombie stays, 10 each.
		Assert.Equal(2, Played("ZombieSurprise"));
	}

	[Fact]
	public void ATimebombBeepsEachSecondOfItsCountThenExplodesOnTheBoss()
	{
		GameStart.NewGame();
		Select(WeaponID.Timebomb);
		Tap(AboveHead);
		Engine.Step(3.5f);
		Assert.Equal(Boss.hpMax, Boss.hp);
		// The single-character lines logged are the countdown, 3, 2, 1 and 0, one per second
		// within 3.5 seconds and with no damage yet.
		Assert.Equal(new[] { "3", "2", "1", "0" }, Debug.lines.FindAll(l => l.Length == 1));
		Engine.Step(1);
		Assert.Equal(Boss.hpMax - 40, Boss.hp);
		Assert.Null(Object.FindObjectOfType<TimebombWeaponScript>());
	}

	[Fact]
	public void ForceLightningArcsToTheBossWhileDraggedAndHurtsItEveryCoolDown()
	{
		GameStart.NewGame();
		Select(WeaponID.ForceLightning);
		Vector3 hand = Part("Head") + Vector3.left * 2;
		// A Began touch one unit left of the hand, followed by a Moved touch to the hand, starts
		// the drag.
		Input.SetTouches(new Touch { position = Camera.main.WorldToScreenPoint(hand + Vector3.left), phase = TouchPhase.Began });
		Engine.Frame();
		Input.SetTouches(new Touch { position = Camera.main.WorldToScreenPoint(hand), phase = TouchPhase.Moved });
		Engine.Step(1.2f);
		LineRenderer lightning = Object.FindObjectOfType<ForceLightningWeaponScript>().GetComponent<LineRenderer>();
		Assert.True(lightning.enabled);
		// 1.2 seconds of dragging with the arc on do 9 damage and play the idle sound once.
		Assert.Equal(Boss.hpMax - 9, Boss.hp);
		Assert.Equal(1, Played("LightningIdle"));

		Input.SetTouches(new Touch { position = Camera.main.WorldToScreenPoint(hand), phase = TouchPhase.Ended });
		Engine.Step(1);
		Assert.False(lightning.enabled);
		// After the touch ends, the arc is off and no more damage comes during the next second.
		Assert.Equal(Boss.hpMax - 9, Boss.hp);
	}

	[Fact]
	public void AfterTheOfficeIntroAGlowingDiscBouncesOffTheBossKeepingItsSpeedAndHurtsIt()
	{
		GameStart.NewGame();
		GameStart.WaitOutTheOfficeIntro();
		Select(WeaponID.GlowingDisc);
		Tap(AboveHead);
		Rigidbody disc = Object.FindObjectOfType<GlowingDiscWeaponScript>().rigidbody;
		Engine.Step(1);
		Assert.Equal(Boss.hpMax - 12, Boss.hp);
		Assert.True(disc.velocity.x < 0, "bounced back: " + disc.velocity);
		// The speed stays 8 to 3 places while x turns negative, so the bounce reverses direction
		// without slowing the disc.
		Assert.Equal(8, disc.velocity.magnitude, 3);
	}

	[Fact]
	public void TheGunTurnsToTheTouchAndFiresItsClipThenReloadsAndAnUpgradeFillsABiggerClip()
	{
		GameStart.NewGame();
		Random.seed = 3;
		Select(WeaponID.Dredd);
		DreddWeaponManager gun = Object.FindObjectOfType<DreddWeaponManager>();
		// Four shots 0.3 seconds apart, with seed 3, do 36 in all; after the reload one more shot
		// brings the loss to 48.
		for ( int i = 0; i < 4; i++ )
		{
			Tap(AboveHead);
			Engine.Step(0.3f);
		}
		Assert.Equal(Boss.hpMax - 36, Boss.hp);
		// A positive x scale with a z angle above 10 degrees means the gun faces right and aims
		// upward.
		Assert.True(gun.transform.localScale.x > 0 && gun.transform.rotation.eulerAngles.z > 10, "aimed up right");
		Assert.NotNull(GameObject.Find("DreddClip(Clone)"));
		Engine.Step(1.5f);
		Assert.Equal(1, Played("ClipReload"));
		Tap(AboveHead);
		Engine.Step(0.3f);
		Assert.Equal(Boss.hpMax - 48, Boss.hp);

		GameModel.instance.weaponModel.allWeaponInfo[WeaponID.Dredd].UpgradeWeapon();
		// up and to the left, over the office workers' heads
		for ( int i = 0; i < 5; i++ )
			Tap(gun.transform.position + Vector3.left + Vector3.up * 1.5f);
		Assert.Equal(4, Object.FindObjectsOfType<DreddWeaponScript>().Length);
		Assert.True(gun.transform.localScale.x < 0, "turned left");
	}

	[Fact]
	public void ATeslaCoilStandsWhereTappedAndArcsPastTheBoss()
	{
		GameStart.NewGame();
		Select(WeaponID.Tesla);
		Tap(Part("Head") + Vector3.left * 3);
		Engine.Step(0.5f);
		TeslaCoilWeaponScript coil = Object.FindObjectOfType<TeslaCoilWeaponScript>();
		// The coil stands at the tapped x, 3 units left of the head.
		Assert.Equal(Part("Head").x - 3, coil.transform.position.x, 3);
		foreach ( LineRenderer branch in coil.branches )
		{
			// Every branch starts at lightningStart and ends to the right of the boss.
			Assert.Equal(coil.lightningStart.position, branch.GetPosition(0));
			Assert.True(branch.GetPosition(1).x > Boss.transform.position.x, "past the boss: " + branch.GetPosition(1));
		}
	}

	[Fact]
	public void TheBossEatsForeignFoodAndEveryThirdOneGivesItDiarrheaForAWhile()
	{
		GameStart.NewGame();
		Select(WeaponID.TakoyakiB);
		for ( int i = 0; i < 2; i++ )
		{
			Tap(AboveHead);
			Engine.Step(1);
		}
		// Two foods do 10 in all and leave none in play; the third leaves poo at the boss and a
		// smell, with the food's renderer hidden.
		Assert.Equal(Boss.hpMax - 10, Boss.hp);
		Assert.Empty(Object.FindObjectsOfType<ForeignFoodWeaponScript>());
		Tap(AboveHead);
		Engine.Step(1);
		// Either poo prefab may appear, so both names are tried.
		GameObject poo = GameObject.Find("Poo(Clone)") ?? GameObject.Find("PooRainbow(Clone)");
		Assert.Equal(Boss.transform.position, poo.transform.position);
		Assert.NotNull(GameObject.Find("Smell(Clone)"));
		Assert.False(Object.FindObjectOfType<ForeignFoodWeaponScript>().GetComponentInChildren<Renderer>().enabled);
		Engine.Step(1.5f);
		// 1.5 seconds later the poo and the food are gone.
		Assert.True(poo == null);
		Assert.Empty(Object.FindObjectsOfType<ForeignFoodWeaponScript>());
	}

	[Fact]
	public void TheWhipFlattensTheBossAndEachSwipeLashesThePartItEndsOn()
	{
		GameStart.NewGame();
		Select(WeaponID.Whip);
		Assert.Equal(BossExpression.Normal, Face);
		Touch(AboveHead + Vector3.left, AboveHead);
		Engine.Step(0.2f);
		// After 0.2 seconds the face is one of the two flattened expressions.
		Assert.Contains(Face, new[] { BossExpression.Flattened_A, BossExpression.Flattened_B });
		Engine.Step(1);
		Assert.Equal(Boss.hpMax - 10, Boss.hp);
		// The whip ends at the head's x.
		Assert.Equal(Part("Head").x, Object.FindObjectOfType<WhipWeaponScript>().transform.position.x, 3);

		// A swipe ending away from the boss adds nothing, and the next one, ending on the head,
		// brings the total to 20.
		Touch(AboveHead, AboveHead + Vector3.left * 3);
		Engine.Step(1);
		Touch(AboveHead + Vector3.left, AboveHead);
		Engine.Step(1);
		Assert.Equal(Boss.hpMax - 20, Boss.hp);
	}

	[Fact]
	public void VirusesUpToTheCapHomeOnAHurtBossAndEachHitRaisesTheCap()
	{
		GameStart.NewGame();
		Select(WeaponID.VirusRegular);
		for ( int i = 0; i < 4; i++ )
			Tap(Vector3.left * 3);
		// Four taps make only three viruses, which is the cap.
		Assert.Equal(3, Object.FindObjectsOfType<VirusWeaponScript>().Length);
		Engine.Step(1);

		// Damage from another weapon hurts the boss, so the viruses home in: they add 15 on top of
		// the 10, for hpMax − 25, and their three hits raise the cap from 3 to 6.
		Boss.DamageBoss(10, Boss.HeadObject.GetComponent<BodyPart>(), WeaponID.Arrow, new WoundID());
		Engine.Step(2);
		Assert.Equal(Boss.hpMax - 25, Boss.hp);
		Assert.Empty(Object.FindObjectsOfType<VirusWeaponScript>());
		Assert.Equal(6, Object.FindObjectOfType<VirusWeaponManager>().maximumCount[0]);
	}

	[Fact]
	public void ATouchHoldWeaponIsHeldUnderTheFingerFacingTheBossAndHurtsThePartItReaches()
	{
		GameStart.NewGame();
		Select(WeaponID.ShampooRoyale);
		TouchHoldWeaponScript shampoo = Object.FindObjectOfType<TouchHoldWeaponScript>();
		Vector3 from = Part("Head") + Vector3.left * 2;
		Touch(from, Part("Head"));
		Engine.Step(0.5f);
		// The shampoo follows the finger onto the head, and one contact does 4.
		Assert.True(Vector3.Distance(Part("Head"), shampoo.transform.position) < 0.001f);
		Assert.Equal(Boss.hpMax - 4, Boss.hp);

		Touch(from, from);
		Engine.Frame();
		Assert.True(Vector3.Distance(from, shampoo.transform.position) < 0.001f);
		// Back at the start point it faces the boss: a look rotation from the head toward the
		// finger, turned 180 degrees about y.
		Assert.True(Quaternion.Angle(Quaternion.Euler(0, 180, 0) * Quaternion.LookRotation(from - Part("Head")), shampoo.transform.rotation) < 1);
	}

	[Fact]
	public void ATubeManFlingsItsArmsAtTheBossAfterItsDelayAndTheyHitAfterEachCoolDown()
	{
		GameStart.NewGame();
		Select(WeaponID.Tubeman);
		Tap(Part("Head"));
		// Nothing lands by 0.4 seconds, 10 by 0.6 seconds and 20 by 1.1 seconds; the arms'
		// colliders are off during the cool-down, and the loss reaches 40 by 2.6 seconds.
		Engine.Step(0.4f);
		Assert.Equal(Boss.hpMax, Boss.hp);
		Engine.Step(0.2f);
		Assert.Equal(Boss.hpMax - 10, Boss.hp);
		Engine.Step(0.5f);
		Assert.Equal(Boss.hpMax - 20, Boss.hp);
		Assert.All(Object.FindObjectsOfType<TubeManArmWeaponScript>(), arm => Assert.False(arm.GetComponent<Collider>().enabled));
		Engine.Step(1.5f);
		Assert.Equal(Boss.hpMax - 40, Boss.hp);
	}

	[Fact]
	public void ACrateHurtsTheBossAndOneThrownHardAtATntBlowsItUpNearTheBoss()
	{
		GameStart.NewGame();
		Select(WeaponID.WoodenCrate);
		Tap(Part("Head"));
		Engine.Step(1);
		Assert.Equal(Boss.hpMax - 20, Boss.hp);

		Select(WeaponID.Tnt);
		Vector3 tntAt = Part("Head") + Vector3.left;
		Tap(tntAt);
		Engine.Step(0.2f);
		// Found by weaponID, since the crate and the TNT share WoodenCrateWeaponScript.
		WoodenCrateWeaponScript tnt = System.Array.Find(Object.FindObjectsOfType<WoodenCrateWeaponScript>(), c => c.weaponID == WeaponID.Tnt);
		Assert.Equal(Boss.hpMax - 20, Boss.hp);
		Select(WeaponID.WoodenCrate);
		Tap(tntAt);
		Engine.Step(1);
		Assert.True(tnt == null);
		Assert.NotNull(GameObject.Find("CrateShard(Clone)"));
		// A crate thrown onto the TNT destroys it, leaves shards and hurts the boss by at least 25
		// more than the first 20.
		Assert.True(Boss.hp <= Boss.hpMax - 45, "the blast hurt: " + Boss.hp);
	}
}
