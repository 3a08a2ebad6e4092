/*
 * Plays the boss through whole rounds with simulated taps, button presses and time steps, and
 * checks what the player would see. Each test starts its own game through GameStart and, where
 * taps land, fixes Random's seed so the random draws repeat between runs. The boss is read from
 * WeaponTests each time it is used. KillByTaps, OpenBossMenu and ShownWound work on that same boss
 * and on the customization menu under MENU.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The boss's round: its death and waking it with a heart, staying on the stage, its menu; and
/// the office chair dragged on its spring.
/// </summary>
public class BossRoundTests
{
	/// <summary>
	/// A getter rather than a stored field, so each use asks WeaponTests again instead of keeping
	/// the boss from an earlier test's game.
	/// </summary>
	static BossScript Boss { get { return WeaponTests.Boss; } }

	static void KillByTaps()
	{
		// Taps above the head until the boss dies, at most 100 times. The cap stops a boss that
		// never dies from looping forever; the assert then fails the test instead.
		for ( int i = 0; i < 100 && !Boss.isDead; i++ )
			WeaponTests.Tap(WeaponTests.AboveHead);
		Assert.True(Boss.isDead);
	}

	[Fact]
	public void TheHeartButtonSpendsAHeartToWakeTheDeadBossAndWithoutHeartsOffersThem()
	{
		GameStart.NewGame();
		Random.seed = 1;
		// One heart from a purchase, so the first press of the heart button has exactly one heart
		// to spend.
		GameStart.player.AddHearts(1, IncomeType.IAP);
		KillByTaps();
		// Spending the only heart drops the counter to "0", opens no alert because a heart was
		// there, and wakes the boss at full hp.
		GameStart.Press("HUD/HeartButton");
		Assert.Equal("0", GameStart.TextAt("HUD/HeartButton/HeartText"));
		Assert.Null(GameObject.Find("AlertPanel(Clone)"));
		Assert.Equal(Boss.hpMax, Boss.hp);
		// The woken boss must take damage again; the one-second step gives the tap time to land.
		WeaponTests.Tap(WeaponTests.AboveHead);
		Engine.Step(1);
		Assert.True(Boss.hp < Boss.hpMax);

		KillByTaps();
		// With no hearts left the same press opens an alert panel instead, and the boss stays
		// dead.
		GameStart.Press("HUD/HeartButton");
		Assert.NotNull(GameObject.Find("AlertPanel(Clone)"));
		Assert.True(Boss.isDead);
	}

	[Fact]
	public void AfterTheIntrosMenuStepTheBossStandsTakesTapsAndABlastKeepsItOnTheScreen()
	{
		// Starts from FirstLaunch, not NewGame, so the round runs through the intro tutorial's own
		// steps.
		GameStart.FirstLaunch();
		Random.seed = 1;
		Engine.Step(12);
		GameStart.Press("HeartButton");
		GameStart.Press("AlertPanel(Clone)/NoButton");
		GameStart.Press("OpenMenuButton");
		Engine.Step(1);
		Vector3 standing = Boss.transform.position;
		// The standing boss sits at height 0, checked to two decimal places.
		Assert.Equal(0, standing.y, 2);
		WeaponTests.Tap(WeaponTests.AboveHead);
		Engine.Step(1);
		Assert.True(Boss.hp < Boss.hpMax);

		WeaponTests.Select(WeaponID.Dynamite);
		WeaponTests.Tap(WeaponTests.AboveHead);
		Engine.Step(3);
		// Three seconds after the dynamite, the boss has moved less than half a unit from where it
		// stood.
		Assert.True(Vector3.Distance(standing, Boss.transform.position) < 0.5f);
		Engine.Step(30);
		// Thirty seconds later the head's viewport point lies within 0 to 1 on both axes, that is,
		// on the screen.
		Vector3 head = Camera.main.WorldToViewportPoint(Boss.HeadObject.transform.position);
		Assert.InRange(head.x, 0, 1);
		Assert.InRange(head.y, 0, 1);
	}

	[Fact]
	public void ADraggedChairFollowsTheFingerAndAFlickedOneStaysOnTheStage()
	{
		GameStart.NewGame();
		GameObject chair = GameObject.Find("StageHandler(Clone)/LEVEL_1(Clone)/Stage/Chair");
		Camera camera = Camera.main;
		// The target is 2 world units left of the chair; both points are turned into screen points
		// for the touches.
		Vector3 from = chair.transform.position, to = from + Vector3.left * 2;
		// A touch that begins on the chair, moves to the target and then holds still for three
		// seconds must leave the chair within 0.3 units of the target.
		Input.SetTouches(new Touch { position = camera.WorldToScreenPoint(from), phase = TouchPhase.Began });
		Engine.Frame();
		Input.SetTouches(new Touch { position = camera.WorldToScreenPoint(to), phase = TouchPhase.Moved });
		Engine.Frame();
		Input.SetTouches(new Touch { position = camera.WorldToScreenPoint(to), phase = TouchPhase.Stationary });
		Engine.Step(3);
		Assert.True(Vector3.Distance(to, chair.transform.position) < 0.3f);

		// The flick jumps the finger 3 units left and 3 down, lifts it, and then clears all
		// touches before five seconds pass.
		Vector3 flick = camera.WorldToScreenPoint(to + new Vector3(-3, -3, 0));
		Input.SetTouches(new Touch { position = flick, phase = TouchPhase.Moved });
		Engine.Frame();
		Input.SetTouches(new Touch { position = flick, phase = TouchPhase.Ended });
		Engine.Frame();
		Input.SetTouches();
		Engine.Step(5);
		// Wherever the flick threw it, the chair must end inside these x and y bounds.
		Assert.InRange(chair.transform.position.x, -10, 10);
		Assert.InRange(chair.transform.position.y, -6.35f, 6.2f);
	}

	/// <summary>
	/// Ends in a slash, so category and item names can be added straight onto it.
	/// </summary>
	const string MENU = "HUD/BossCustomizationMenu/";

	static void OpenBossMenu()
	{
		// GameStart.Press asserts that each button exists and took the press, then runs a frame,
		// so the second button is already shown when it is looked up.
		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/EditBossButton");
	}

	[Fact]
	public void TheBaseCategoryListsTheBasesAndAPressedOneIsWorn()
	{
		GameStart.NewGame();
		// The XP is gained before a restart, so the menu is built in a fresh start of the game.
		GameStart.player.AddXP(100);
		GameStart.Restart();
		OpenBossMenu();
		GameStart.Press(MENU + "Categories/BASE");
		Assert.NotNull(GameObject.Find(MENU + "ItemList/BASE_Standard"));
		// Item tiles are UIButtons, not the tk2dButtons that GameStart.Press expects; Press
		// returns whether the tile took the press.
		Assert.True(GameObject.Find(MENU + "ItemList/BASE_Heavy").GetComponent<UIButton>().Press());
		Engine.Frame();
		GameStart.Press(MENU + "CloseButton");
		// The choice lands in two places: the model's selected boss, and the body sprite, which
		// now plays the BODY_HEAVY clip.
		Assert.Equal(BossBaseID.Heavy, GameModel.instance.bossModel.currentSelectedBoss.bossBaseID);
		Assert.Equal("BODY_HEAVY", Boss.transform.Find("Body/Sprite").GetComponent<LWFSprite>().movie.currentClip);
	}

	[Fact]
	public void ABossItemUnlocksWhenItsLevelIsReachedInTheSession()
	{
		GameStart.NewGame();
		// Unlike the base test, there is no restart: the XP gained in this session must already
		// remove the sweater's Locked marker.
		GameStart.player.AddXP(300);
		OpenBossMenu();
		Assert.Null(GameObject.Find(MENU + "ItemList/CLOTHING_Sweater/Locked"));
	}

	[Fact]
	public void ALockedBossItemsNoticeAsksTheLevelUpPriceForTheMissingLevels()
	{
		GameStart.NewGame();
		OpenBossMenu();
		Assert.True(GameObject.Find(MENU + "ItemList/CLOTHING_Sweater").GetComponent<UIButton>().Press());
		Engine.Frame();
		GameStart.Press(MENU + "BuyButton");
		// A new player has not reached the sweater's level, so the buy button opens the locked
		// panel, which asks 10 diamonds.
		Assert.Equal("10", GameStart.TextAt("LockedCustomizationPanel(Clone)/FasterButton/DiamondText"));
	}

	static string ShownWound()
	{
		// Returns the texture name of the first wound slot under the head whose renderer is
		// enabled, or null when no wound is shown.
		foreach ( WoundScript slot in Boss.transform.Find("Head").GetComponentsInChildren<WoundScript>() )
			if ( slot.renderer.enabled )
				return slot.renderer.material.mainTexture.name;
		return null;
	}

	[Fact]
	public void AWoundShowsThePictureOfThePartsDamageLevel()
	{
		GameStart.NewGame();
		Random.seed = 1;
		WeaponTests.Tap(WeaponTests.AboveHead);
		Engine.Step(1);
		// The first tap shows picture _0 while the head is at damage level 0.
		Assert.Equal("HEAD_TennisRacketAScratch_0", ShownWound());
		// Taps up to 20 more times, stopping once the head leaves level 0; the picture must then
		// switch to _1.
		for ( int i = 0; i < 20 && Boss.BodyDamageLevel(BodyPartType.HEAD) == 0; i++ )
			WeaponTests.Tap(WeaponTests.AboveHead);
		Assert.Equal("HEAD_TennisRacketAScratch_1", ShownWound());
	}

	[Fact]
	public void TheBossSpawnsWithItsNormalFaceAndGoesBackToItAfterAHitsOuch()
	{
		GameStart.NewGame();
		Random.seed = 1;
		Assert.Equal(BossExpression.Normal, WeaponTests.Face);
		WeaponTests.Tap(WeaponTests.AboveHead);
		// Runs frames until the tap has taken hp, at most 30, so the face is checked right after
		// the hit.
		for ( int i = 0; i < 30 && Boss.hp == Boss.hpMax; i++ )
			Engine.Frame();
		Assert.Equal(BossExpression.Ouch, WeaponTests.Face);
		Assert.Equal(BossState.hit, Boss.curState);
		// One second later the ouch is over, with both the face and the state back to their
		// defaults.
		Engine.Step(1);
		Assert.Equal(BossExpression.Normal, WeaponTests.Face);
		Assert.Equal(BossState.standing, Boss.curState);
	}

	[Fact]
	public void ABossSelectedOnTheBossesPageIsWornAtOnceAndItsShoesStayWhenALegIsHurt()
	{
		GameStart.NewGame();
		// Waits out the intro so that the menu presses below are not caught by it.
		GameStart.WaitOutTheOfficeIntro();
		Random.seed = 1;
		GameStart.player.AddXP(100);
		// XP and coins are enough to unlock and buy the sneakers and then a new boss.
		GameStart.player.AddCoins(1200, IncomeType.BOSS_KILL);
		OpenBossMenu();
		GameStart.Press(MENU + "Categories/SHOE");
		Assert.True(GameObject.Find(MENU + "ItemList/SHOE_Sneakers").GetComponent<UIButton>().Press());
		Engine.Frame();
		GameStart.Press(MENU + "BuyButton");
		GameStart.Press(MENU + "CloseButton");
		LWFSprite shoes = Boss.transform.Find("LeftLeg/Shoes").GetComponent<LWFSprite>();
		Assert.Equal("Sneakers", shoes.movie.currentClip);

		GameStart.Press("HUD/MainMenu/BossesTab");
		// Choosing Boss1 on the bosses page puts its loafers on at once, while the menu is still
		// open.
		BossMenuTests.PressTile("HUD/MainMenu/BossesPage/NewBoss");
		GameStart.Press("NewBossPanel(Clone)/CoinBuyButton");
		BossMenuTests.PressTile("HUD/MainMenu/BossesPage/Boss1");
		Assert.Equal("Loafers", shoes.movie.currentClip);
		GameStart.Press("HUD/CloseMenuButton");
		WeaponTests.Select(WeaponID.Dredd);
		// The XP gained above opened level-up panels, and they must be closed before the taps
		// reach the boss.
		GameStart.CloseLevelUpPanels();
		// Hits the left leg until its damage level rises, at most five times, with a second after
		// each hit. The level must then be exactly 1 and the shoes still the loafers.
		for ( int i = 0; i < 5 && Boss.BodyDamageLevel(BodyPartType.LEFT_LEG) == 0; i++ )
		{
			WeaponTests.Tap(WeaponTests.Part("LeftLeg"));
			Engine.Step(1);
		}
		Assert.Equal(1, Boss.BodyDamageLevel(BodyPartType.LEFT_LEG));
		Assert.Equal("Loafers", shoes.movie.currentClip);
	}
}
