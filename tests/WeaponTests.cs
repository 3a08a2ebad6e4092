/*
 * Tests that drive weapons through simulated touches and then check the boss's hp, its face
 * expression, objects found by name in the scene, and sounds counted on the sound manager. Buy
 * reaches a weapon through the menu with real presses, while Select unlocks and upgrades it
 * directly and leaves the menu shut. Touch and Tap turn world points into screen touches on
 * Camera.main, one Engine.Frame per phase. Each test first calls GameStart.NewGame and selects a
 * weapon before touching, so the tap reaches that weapon.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public partial class WeaponTests
{
	/// <summary>
	/// Buys the weapon on its tile in the weapon menu, which selects it, and closes the menu.
	/// </summary>
	internal static void Buy(WeaponID iWeaponID)
	{
		// The coins granted equal the weapon's catalog cost, so the tile press can pay for it from
		// an otherwise empty balance.
		GameStart.player.AddCoins(GameModel.instance.weaponModel.allWeaponInfo[iWeaponID].costCoin, IncomeType.IAP);
		GameStart.Press("HUD/OpenMenuButton");
		GameObject tile = GameObject.Find("HUD/MainMenu/WeaponsPage/" + iWeaponID);
		// Press must return true, so a tile that ignores the press fails here rather than later in
		// the test.
		Assert.True(tile.GetComponent<UIButton>().Press());
		Engine.Frame();
		GameStart.Press("HUD/CloseMenuButton");
	}

	/// <summary>
	/// An unlocked weapon at that level, selected in play (the menu stays shut, so the boss keeps still).
	/// </summary>
	internal static void Select(WeaponID iWeaponID, int iLevel = 0)
	{
		WeaponInfo info = GameModel.instance.weaponModel.allWeaponInfo[iWeaponID];
		info.UnlockWeapon();
		// Level is the number of upgrades on top of unlocking: Select(Egg, 2) unlocks the egg and
		// calls UpgradeWeapon twice, and the default 0 only unlocks it.
		for ( int i = 0; i < iLevel; i++ )
			info.UpgradeWeapon();
		WeaponManagerHandler.instance.SelectWeapon(iWeaponID);
		// One frame passes after selecting, so the first touch of a test reaches the newly
		// selected weapon.
		Engine.Frame();
	}

	/// <summary>
	/// A finger put down on the screen over that world point, slid to the second one and lifted.
	/// </summary>
	internal static void Touch(Vector3 iFrom, Vector3 iTo)
	{
		Camera camera = Camera.main;
		// WorldToScreenPoint's depth is dropped when it becomes the touch's Vector2 position, so
		// only the point's screen x and y matter.
		Input.SetTouches(new Touch { position = camera.WorldToScreenPoint(iFrom), phase = TouchPhase.Began });
		Engine.Frame();
		// The Moved phase is skipped for a tap, so a Tap takes two frames (Began, Ended) and a
		// swipe takes three.
		if ( iFrom != iTo )
		{
			Input.SetTouches(new Touch { position = camera.WorldToScreenPoint(iTo), phase = TouchPhase.Moved });
			Engine.Frame();
		}
		Input.SetTouches(new Touch { position = camera.WorldToScreenPoint(iTo), phase = TouchPhase.Ended });
		Engine.Frame();
	}

	internal static void Tap(Vector3 iAt)
	{
		Touch(iAt, iAt);
	}

	/// <summary>
	/// The boss is looked up again on every access, so it always refers to whatever boss
	/// GetBossObject currently returns.
	/// </summary>
	internal static BossScript Boss { get { return BossScript.GetBossObject(); } }

	/// <summary>
	/// Just above the middle of the head, clear of the boss's own body collider.
	/// </summary>
	internal static Vector3 AboveHead { get { return Part("Head") + Vector3.up * 0.2f; } }

	/// <summary>
	/// How many times the sound manager played that clip.
	/// </summary>
	internal static int Played(string iClip)
	{
		// This counts AudioSource components on the sound manager whose clip has that name,
		// skipping sources with no clip; it is a count of sources, not of calls.
		return System.Linq.Enumerable.Count(SoundManager.instance.GetComponents<AudioSource>(), s => s.clip != null && s.clip.name == iClip);
	}

	/// <summary>
	/// Reads the expression from the first BossBodyPartHeadLWF found under the boss.
	/// </summary>
	internal static BossExpression Face { get { return Boss.GetComponentInChildren<BossBodyPartHeadLWF>().currentExpression; } }

	internal static Vector3 Part(string iName)
	{
		// Transform.Find with a plain name searches only the boss's direct children, so a missing
		// part throws a NullReferenceException when position is read.
		return Boss.transform.Find(iName).position;
	}

	[Fact]
	public void ChoosingAWeaponInTheMenuSelectsItInPlayAndTheLastOneCanBeSwappedBack()
	{
		GameStart.NewGame();
		// a new player plays with the catalog's free weapon
		Assert.Equal(WeaponID.Arrow, GameStart.player.playerInfo.lastSelectedWeapon);
		List<WeaponID> selected = new List<WeaponID>();
		// The delegate records every selection in order, so after the purchase and one swap the
		// list must be exactly AttackDrone then Arrow.
		WeaponManagerHandler.weaponSelectedDelegate += id => selected.Add(id);
		Buy(WeaponID.AttackDrone);
		WeaponManagerHandler.instance.SwapPreviousWeapon();
		Assert.Equal(new[] { WeaponID.AttackDrone, WeaponID.Arrow }, selected);
		// Passing true counts inactive managers too: both bought weapons keep a manager, but only
		// the Arrow one is active.
		Assert.Equal(2, WeaponManagerHandler.instance.GetComponentsInChildren<WeaponManager>(true).Length);
		Assert.Equal(WeaponID.Arrow, Assert.Single(WeaponManagerHandler.instance.GetComponentsInChildren<WeaponManager>()).weaponID);
		Tap(AboveHead);
		Engine.Step(1);
		// A single arrow tap costs the boss 10 hp within one second of stepping.
		Assert.Equal(Boss.hpMax - 10, Boss.hp);
	}

	[Fact]
	public void TheHandlerKeepsTheLatestTwentyStuckWeaponsAndTouchesUnderTheMenuReachNoWeapon()
	{
		GameStart.NewGame();
		Select(WeaponID.Arrow);
		Tap(AboveHead);
		ArrowWeaponScript first = Object.FindObjectOfType<ArrowWeaponScript>();
		// Twenty more taps make twenty-one arrows in all, so the oldest must be gone once the
		// limit of twenty holds.
		for ( int i = 0; i < 20; i++ )
			Tap(AboveHead);
		// The extra frame lets the removal of the first arrow finish; the == null check uses
		// Unity's destroyed-object equality.
		Engine.Frame();
		Assert.True(first == null);
		Assert.Equal(20, Object.FindObjectsOfType<ArrowWeaponScript>().Length);

		ArrowWeaponScript[] stuck = Object.FindObjectsOfType<ArrowWeaponScript>();
		GameStart.Press("HUD/OpenMenuButton");
		Tap(AboveHead);
		Engine.Frame();
		// With the menu open, a tap over the head leaves the stuck arrows exactly as they were.
		Assert.Equal(stuck, Object.FindObjectsOfType<ArrowWeaponScript>());
	}

	[Fact]
	public void AnArrowTappedAtTheHeadStabsItSticksAndHurtsTheBoss()
	{
		GameStart.NewGame();
		Select(WeaponID.Arrow);
		Tap(AboveHead);
		Engine.Step(1);
		ArrowWeaponScript arrow = Object.FindObjectOfType<ArrowWeaponScript>();
		Assert.Equal(Boss.hpMax - 10, Boss.hp);
		Assert.Equal("Head", arrow.transform.parent.name);
		// The FixedJoint shows the arrow is held to the head and not just resting on it.
		Assert.NotNull(arrow.GetComponent<FixedJoint>());

		// ResetWeapons takes effect after one frame, when no arrow is left in the scene.
		WeaponManagerHandler.instance.ResetWeapons();
		Engine.Frame();
		Assert.Null(Object.FindObjectOfType<ArrowWeaponScript>());
	}

	[Fact]
	public void AnAttackDroneHoversAndShootsLasersAtTheBossUntilItDiesThenFliesOff()
	{
		GameStart.NewGame();
		Select(WeaponID.AttackDrone);
		Tap(Vector3.left * 2);
		// The second tap at the same point still leaves a single drone.
		Tap(Vector3.left * 2);
		AttackDroneWeaponScript drone = Assert.Single(Object.FindObjectsOfType<AttackDroneWeaponScript>());
		Engine.Frame();
		Assert.Equal("DroneBuzz", drone.audio.clip.name);
		Assert.True(drone.audio.isPlaying && drone.audio.loop);
		Engine.Step(3);
		// After three seconds the lasers have taken at least 8 hp; the message prints the actual
		// hp if they took less.
		Assert.True(Boss.hp <= Boss.hpMax - 8, "lasers hit: " + Boss.hp);

		// Once the boss dies, every drone is gone within one second.
		Boss.BossDie();
		Engine.Step(1);
		Assert.Empty(Object.FindObjectsOfType<AttackDroneWeaponScript>());
	}

	[Fact]
	public void SnowballsThatKillTheBossBringABlizzardWithFlyingObjectsForItsTime()
	{
		GameStart.NewGame();
		Select(WeaponID.Blizzard);
		// Four body hits, one per second, are enough to kill a newly started boss.
		for ( int i = 0; i < 4; i++ )
		{
			Tap(Part("Body"));
			Engine.Step(1);
		}
		Assert.True(Boss.isDead);
		ParticleSystem blizzard = GameObject.Find("WeaponManagerHandler(Clone)/BlizzardWeaponManager(Clone)/Blizzard").particleSystem;
		Assert.True(blizzard.isPlaying);
		Assert.Equal(200, blizzard.emissionRate);
		Engine.Step(1);
		GameObject coin = GameObject.Find("BlizzardCoin(Clone)");
		Quaternion turned = coin.transform.rotation;
		// The coin's rotation changes within a tenth of a second, which shows it is spinning and
		// not just present.
		Engine.Step(0.1f);
		Assert.NotEqual(turned, coin.transform.rotation);
		Assert.NotNull(GameObject.Find("BlizzardPaper(Clone)"));
		// Four more seconds later the blizzard's particle system has stopped.
		Engine.Step(4);
		Assert.False(blizzard.isPlaying);
	}

	[Fact]
	public void AnEggSplatsItsYolkOnTheHeadAndARottenOneHatchesChicksAndMakesTheBossPuke()
	{
		GameStart.NewGame();
		Select(WeaponID.Egg);
		Tap(AboveHead);
		Engine.Step(1);
		// A plain egg costs 8 hp and the thrown egg object is gone once its yolk sticks to the
		// head.
		Assert.Equal(Boss.hpMax - 8, Boss.hp);
		Assert.Equal("Head", GameObject.Find("EggYolk(Clone)").transform.parent.name);
		Assert.Null(GameObject.Find("Egg(Clone)"));
		Assert.Equal(1, Played("EggCrack"));

		// At level 2 the egg thrown at the left hand is rotten: its yolk sticks there, two chicks
		// appear and the face turns to Puke.
		Select(WeaponID.Egg, 2);
		Tap(Part("LeftHand"));
		Engine.Step(0.6f);
		Assert.Equal("LeftHand", GameObject.Find("RottenYolk(Clone)").transform.parent.name);
		Assert.Equal(2, System.Linq.Enumerable.Count(Object.FindObjectsOfType<Transform>(), t => t.name == "Chick(Clone)"));
		Assert.Equal(BossExpression.Puke, Face);
	}

	[Fact]
	public void SushiShowsOneOfItsKindsAndLeavesRemainsOfItsColourWhereItHits()
	{
		GameStart.NewGame();
		Select(WeaponID.Sushi);
		Tap(AboveHead);
		Engine.Frame();
		ExchangelableFoodWeaponScript sushi = Object.FindObjectOfType<ExchangelableFoodWeaponScript>();
		string kind = sushi.GetComponentInChildren<tk2dSprite>().spriteName;
		Assert.Contains(kind, sushi.spriteNames);
		// spriteNames and spriteColliderHeight are parallel arrays: the collider's height must be
		// the entry at the same index as the sprite shown.
		Assert.Equal(sushi.spriteColliderHeight[System.Array.IndexOf(sushi.spriteNames, kind)], sushi.GetComponent<CapsuleCollider>().height);
		Engine.Step(1);
		Assert.Equal(Boss.hpMax - 6, Boss.hp);
		Assert.Equal("Head", GameObject.Find("SushiRemains(Clone)").transform.parent.name);
		Assert.NotNull(GameObject.Find("SushiBurst(Clone)"));
		Assert.Null(GameObject.Find("Sushi(Clone)"));

		// a swipe throws it from where the finger began, along the swipe
		Touch(AboveHead + Vector3.left * 3, AboveHead + Vector3.left * 2);
		// Checked right after the three frames of the swipe: the sushi is still left of
		// AboveHead.x - 2.5, near the swipe's start at -3.
		Assert.True(Object.FindObjectOfType<ExchangelableFoodWeaponScript>().transform.position.x < AboveHead.x - 2.5f);
		Engine.Step(1);
		// The second sushi adds another 6, for 12 in total.
		Assert.Equal(Boss.hpMax - 12, Boss.hp);
	}

	[Fact]
	public void AnEarthquakeShakesTheCameraRumblesAndDropsBouldersOnTheBoss()
	{
		GameStart.NewGame();
		Select(WeaponID.Earthquake, 2);
		Tap(Vector3.left * 3);
		Assert.True(Camera.main.GetComponent<CameraScript>().isShaking);
		Assert.True(GameObject.Find("WeaponManagerHandler(Clone)/EarthquakeWeaponManager(Clone)").audio.isPlaying);
		bool thud = false;
		// Fifteen steps of 0.2 seconds cover three seconds; thud is latched with |= because the
		// sound only has to have played at some point.
		for ( int i = 0; i < 15; i++ )
		{
			Engine.Step(0.2f);
			thud |= Played("BoulderThud") > 0;
		}
		Assert.True(Boss.hp < Boss.hpMax);
		Assert.True(thud);
	}

	[Fact]
	public void TheFireExtinguisherSpraysFoamOnThePartTouchedAndCanMakeTheBossCry()
	{
		GameStart.NewGame();
		Select(WeaponID.FireExtinguisher, 2);
		Tap(Part("Head"));
		// Within 0.2 seconds a level 2 spray has cost 8 hp, left foam on the head and made the
		// boss Sad.
		Engine.Step(0.2f);
		Assert.Equal(Boss.hpMax - 8, Boss.hp);
		Assert.Equal("Head", GameObject.Find("Foam(Clone)").transform.parent.name);
		Assert.Equal(BossExpression.Sad, Face);
	}

	[Fact]
	public void TheFlameThrowerBurnsTheBossWhileHeldAndSetsAStuckArrowAlightWhichSpreadsItsFireAndBurnsAway()
	{
		GameStart.NewGame();
		Select(WeaponID.Arrow);
		Tap(AboveHead);
		Engine.Step(1);
		FlammableScript arrow = Object.FindObjectOfType<FlammableScript>();
		Select(WeaponID.FlameThrower);
		Vector2 head = Camera.main.WorldToScreenPoint(Part("Head"));
		// Only Began is sent, so the touch stays held through the one-second step.
		Input.SetTouches(new Touch { position = head, phase = TouchPhase.Began });
		Engine.Step(1);
		Assert.True(GameObject.Find("WeaponManagerHandler(Clone)/FlameThrowerWeaponManager(Clone)/Flame").activeSelf);
		// The bound adds the arrow's 10 to 2 * 4 of burning: at least 18 below hpMax.
		Assert.True(Boss.hp <= Boss.hpMax - 10 - 2 * 4, "burned: " + Boss.hp);
		Assert.True(arrow.isOnFire);
		Assert.True(arrow.audio.isPlaying);
		// GameObject.Find only finds active objects, so two frames after release the Flame is
		// either inactive or destroyed.
		Input.SetTouches(new Touch { position = head, phase = TouchPhase.Ended });
		Engine.Frame();
		Engine.Frame();
		Assert.Null(GameObject.Find("WeaponManagerHandler(Clone)/FlameThrowerWeaponManager(Clone)/Flame"));

		// a second arrow stuck beside the burning one catches its fire
		Select(WeaponID.Arrow);
		Tap(AboveHead);
		// The second arrow catches fire within 0.8 seconds of the tap.
		Engine.Step(0.8f);
		FlammableScript second = System.Linq.Enumerable.Single(Object.FindObjectsOfType<FlammableScript>(), f => f != arrow);
		Assert.True(second.isOnFire);
		// The first arrow burns away within 1.5 more seconds, and no arrow is left after another
		// 1.5.
		Engine.Step(1.5f);
		Assert.True(arrow == null);
		Engine.Step(1.5f);
		Assert.Null(Object.FindObjectOfType<ArrowWeaponScript>());
	}

	[Fact]
	public void FireworksBurstOnTheBossAndFromTheirGateLevelIntoAShowOfRocketsCountingTheKindsUsed()
	{
		GameStart.NewGame();
		Select(WeaponID.Fireworks);
		Tap(AboveHead);
		Engine.Step(1);
		// A first-level firework costs 12 hp, bursts and leaves no rocket behind.
		Assert.Equal(Boss.hpMax - 12, Boss.hp);
		Assert.NotNull(GameObject.Find("FireworkBurst(Clone)"));
		Assert.Null(GameObject.Find("FireworkRocket(Clone)"));

		Select(WeaponID.Fireworks, 2);
		Tap(AboveHead);
		Engine.Step(0.7f);
		Assert.NotNull(GameObject.Find("FireworkShow(Clone)"));
		// Three objects named FireworkBurst(Clone) exist at that moment, and the manager's
		// fireworksUsedCount is 2 after the two shots.
		Assert.Equal(3, System.Linq.Enumerable.Count(Object.FindObjectsOfType<Transform>(), t => t.name == "FireworkBurst(Clone)"));
		Assert.Equal(2, Object.FindObjectOfType<FireworksWeaponManager>().fireworksUsedCount);
	}

	[Fact]
	public void AFistMissileHoversOverThePointTouchedThenDropsOnTheBossWhichKeepsToItsPlane()
	{
		GameStart.NewGame();
		Select(WeaponID.FistMissile);
		Tap(Part("Head"));
		FistMissileWeaponScript fist = Object.FindObjectOfType<FistMissileWeaponScript>();
		Engine.Step(0.4f);
		// After 0.4 seconds the fist hovers 2.5 above the head, within 0.2 either way.
		Assert.True(Mathf.Abs(fist.transform.position.y - Part("Head").y - 2.5f) < 0.2f, "hovering at " + fist.transform.position);
		Assert.NotNull(fist.transform.Find("Glow"));
		Engine.Step(7);
		Assert.Null(fist.transform.Find("Glow"));
		Assert.Equal(Boss.hpMax - 15, Boss.hp);
		Assert.True(fist.collider.isTrigger);
		// After the fall the fist's collider is a trigger and the boss has no z velocity, so it
		// stays in its plane.
		Assert.Equal(0, Boss.rigidbody.velocity.z);
	}

	[Fact]
	public void AFlyingBirdRisesThroughTheBossToItsHeadAndFloatsThenFliesAtTheScreenOnceTheHeadIsHit()
	{
		GameStart.NewGame();
		Select(WeaponID.FlyingBird);
		Tap(Part("LeftHand"));
		Engine.Step(1);
		FlyingBirdWeaponScript bird = Object.FindObjectOfType<FlyingBirdWeaponScript>();
		Assert.Equal(Boss.hpMax - 10, Boss.hp);
		Assert.False(bird.transform.Find("Visuals").gameObject.activeSelf);
		// After one second the bird is still, with its Visuals hidden, at least as high as 0.2
		// below the head, and turned.
		Assert.Equal(Vector3.zero, bird.rigidbody.velocity);
		Assert.True(bird.transform.position.y >= Part("Head").y - 0.2f);
		Assert.NotEqual(Quaternion.identity, bird.transform.rotation);

		// An arrow on the head is the hit that sets birdSwiped and sends the bird toward the
		// camera, at negative z.
		Select(WeaponID.Arrow);
		Tap(AboveHead);
		Engine.Step(0.5f);
		Assert.True(bird.birdSwiped);
		Assert.True(bird.rigidbody.velocity.z < 0, "toward the camera: " + bird.rigidbody.velocity);
		Engine.Step(9);
		Assert.Equal(Camera.main.transform, bird.transform.parent);
	}

	[Fact]
	public void AFirstPersonGunShootsWhatIsTouchedAndTheShotLeavesItsHoleThere()
	{
		GameStart.NewGame();
		Select(WeaponID.Projectile);
		Tap(Part("Body"));
		Assert.NotNull(GameObject.Find("MuzzleFlash(Clone)"));
		FPSWeaponScript shot = Object.FindObjectOfType<FPSWeaponScript>();
		// The last argument asks for 3 decimal places: the gun manager's x has moved to the body's
		// x.
		Assert.Equal(Part("Body").x, GameObject.Find("WeaponManagerHandler(Clone)/ProjectileWeaponManager(Clone)").transform.position.x, 3);
		Engine.Step(0.6f);
		Assert.True(shot == null);
		Assert.Null(GameObject.Find("MuzzleFlash(Clone)"));
		// Within 0.6 seconds the shot and the flash are gone, 7 hp is lost and a bullet hole sits
		// on the body.
		Assert.Equal(Boss.hpMax - 7, Boss.hp);
		Assert.Equal("Body", GameObject.Find("BulletHole(Clone)").transform.parent.name);
	}

	[Fact]
	public void AnEarthSpellRisesFromTheGroundUnderTheTouchPunchesTheBossCracksTheScreenAndFliesAway()
	{
		GameStart.NewGame();
		Select(WeaponID.EarthSpell);
		Tap(Part("Head"));
		EarthSpellWeaponScript item = Object.FindObjectOfType<EarthSpellWeaponScript>();
		// The spell starts more than 2 below the head.
		Assert.True(item.transform.position.y < Part("Head").y - 2);
		Engine.Step(1.1f);
		Assert.Equal(Boss.hpMax - 20, Boss.hp);
		Assert.Equal(Camera.main.transform, GameObject.Find("ScreenCrack(Clone)").transform.parent);
		Engine.Step(1.2f);
		// After 1.2 seconds more it has risen more than 3 above the head.
		Assert.True(item.transform.position.y > Part("Head").y + 3, "flown away to " + item.transform.position);
	}

	[Fact]
	public void TheDreddGunShootsAStickyBulletFromItsMuzzleThatHurtsThePartItHits()
	{
		GameStart.NewGame();
		// Seeding after NewGame and before selecting makes the Random draws from here on repeat on
		// every run.
		Random.seed = 0;
		Select(WeaponID.Dredd);
		Assert.Null(GameObject.Find("WeaponManagerHandler(Clone)/DreddWeaponManager(Clone)/Pump1"));
		Tap(AboveHead);
		DreddWeaponScript bullet = Object.FindObjectOfType<DreddWeaponScript>();
		Assert.True(bullet.transform.position.x < -3);
		for ( int i = 0; i < 30; i++ )
		{
			Engine.Frame();
			// Each of the 30 frames is checked so that no second bullet appears at any moment, not
			// only at the end.
			Assert.DoesNotContain(Object.FindObjectsOfType<DreddWeaponScript>(), b => b != bullet);
		}
		Assert.Equal(Boss.hpMax - 12, Boss.hp);
		Assert.True(bullet == null);
	}

	[Fact]
	public void DynamiteStopsOnTheBossWithItsFuseSparklingAndExplodesAfterItsTimeOrOnceItBurns()
	{
		GameStart.NewGame();
		// This runs before the weapon is selected, so the taps below come after it.
		GameStart.WaitOutTheOfficeIntro();
		Select(WeaponID.Dynamite);
		Tap(AboveHead);
		Engine.Step(1);
		DynamiteWeaponScript dynamite = Object.FindObjectOfType<DynamiteWeaponScript>();
		Assert.Equal(Vector3.zero, dynamite.rigidbody.velocity);
		Assert.Contains(dynamite.fuse[0].spriteName, new[] { "1", "2", "3", "4" });
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f), dynamite.fuse[1].color);
		Engine.Step(0.6f);
		// Dynamite stuck for 1.6 seconds explodes for 30 hp, and its Explosion is gone 0.6 seconds
		// later.
		Assert.Equal(Boss.hpMax - 30, Boss.hp);
		GameObject explosion = GameObject.Find("Explosion(Clone)");
		Assert.True(dynamite == null);
		Engine.Step(0.6f);
		Assert.True(explosion == null);

		Tap(AboveHead);
		Engine.Step(0.5f);
		Select(WeaponID.FlameThrower);
		Input.SetTouches(new Touch { position = Camera.main.WorldToScreenPoint(Part("Head")), phase = TouchPhase.Began });
		Engine.Step(0.6f);
		// Fire sets the second stick off after 1.1 seconds, before its 1.6: 30 + 8 burn + 30, so
		// with hpMax 100 hp would be 32.
		Assert.Equal(Boss.hpMax - 30 - 2 * 4 - 30, Boss.hp);
	}

	[Fact]
	public void AnElectricGrenadeShocksTheBossDazzledForTheLevelsTimeWithoutHurtingIt()
	{
		GameStart.NewGame();
		Select(WeaponID.ElectricGrenade);
		Tap(AboveHead);
		Engine.Frame();
		// The grenade's sprite color is (1, 1, 100/255) one frame after the throw.
		Assert.Equal(new Color(1, 1, 100 / 255f), Object.FindObjectOfType<ElectricGrenadeWeaponScript>().GetComponentInChildren<tk2dSprite>().color);
		Engine.Step(1.1f);
		Assert.NotNull(GameObject.Find("ElectricBurst(Clone)"));
		Assert.Equal(BossExpression.Dazzled, Face);
		// The shock leaves hp at hpMax; the Dazzled face returns to Normal within one more second.
		Assert.Equal(Boss.hpMax, Boss.hp);
		Engine.Step(1);
		Assert.Equal(BossExpression.Normal, Face);
	}
}
