/*
 * Checks single weapon behaviours in play: repeated hits by a held weapon, upgrade damage, spray
 * timing, sushi remains, weapons that are not sold, gun effects and skins. Tests drive the game
 * with the shared WeaponTests touch helpers and Engine steps, then compare boss health with hpMax.
 */
using UnityEngine;
using Xunit;
using static WeaponTests;

public class WeaponJobsTests
{
	/// <summary>
	/// Buys the weapon on its tile and presses it again to upgrade it once, then closes the menu.
	/// </summary>
	static void BuyUpgraded(WeaponID iWeaponID)
	{
		// The coins granted equal the purchase price plus one upgrade, so the two taps on the tile
		// spend them on exactly those two steps.
		WeaponInfo info = GameModel.instance.weaponModel.allWeaponInfo[iWeaponID];
		GameStart.player.AddCoins(info.costCoin + info.costUpgrade, IncomeType.IAP);
		GameStart.Press("HUD/OpenMenuButton");
		WeaponShopTests.Tap("HUD/MainMenu/WeaponsPage/" + iWeaponID);
		WeaponShopTests.Tap("HUD/MainMenu/WeaponsPage/" + iWeaponID);
		GameStart.Press("HUD/CloseMenuButton");
	}

	[Fact]
	public void AHeldWeaponHurtsEachTimeItMeetsTheBossAnew()
	{
		GameStart.NewGame();
		Buy(WeaponID.ShampooRoyale);
		Vector3 from = Part("Head") + Vector3.left * 2;
		Touch(from, Part("Head"));
		Engine.Step(0.5f);
		// Pulling away and coming back makes a fresh contact; two contacts at 4 each give hpMax −
		// 8, where one contact gives 4.
		Touch(Part("Head"), from);
		Touch(from, Part("Head"));
		Engine.Step(0.5f);
		Assert.Equal(Boss.hpMax - 8, Boss.hp);
	}

	[Fact]
	public void AnUpgradeReachesTheTubeMansArmsAndTheWhip()
	{
		GameStart.NewGame();
		GameStart.WaitOutTheOfficeIntro();
		BuyUpgraded(WeaponID.Whip);
		Touch(AboveHead + Vector3.left, AboveHead);
		Engine.Step(1);
		// The upgraded whip's lash does 14 here, where the base level does 10 in the whip test.
		Assert.Equal(Boss.hpMax - 14, Boss.hp);

		BuyUpgraded(WeaponID.Tubeman);
		Tap(Part("Head"));
		Engine.Step(0.6f);
		// The upgraded tube man then adds 14 more, which brings the total to hpMax − 28.
		Assert.Equal(Boss.hpMax - 28, Boss.hp);
	}

	[Fact]
	public void TheFireExtinguisherHurtsOncePerSprayWhileTheFingerMoves()
	{
		GameStart.NewGame();
		Buy(WeaponID.FireExtinguisher);
		Camera camera = Camera.main;
		// Touches are fed straight to Input, so the hold lasts exactly the frames below: one Began
		// frame, then 30 Moved frames.
		Input.SetTouches(new Touch { position = camera.WorldToScreenPoint(Part("Head")), phase = TouchPhase.Began });
		Engine.Frame();
		for ( int i = 0; i < 30; i++ )
		{
			// The point moves up 0.01 and back on alternate frames, so every frame reports an
			// actual move.
			Input.SetTouches(new Touch { position = camera.WorldToScreenPoint(Part("Head") + Vector3.up * 0.01f * (i % 2)), phase = TouchPhase.Moved });
			Engine.Frame();
		}
		// a one second moving hold: two sprays of half a second at level 0, one hit each
		Assert.Equal(Boss.hpMax - 6, Boss.hp);
	}

	[Fact]
	public void SushiLeavesTheRemainsOfItsKind()
	{
		GameStart.NewGame();
		Buy(WeaponID.Sushi);
		Tap(AboveHead);
		Engine.Frame();
		ExchangelableFoodWeaponScript sushi = Object.FindObjectOfType<ExchangelableFoodWeaponScript>();
		// The remains colour is found by the index of the sushi's current sprite name in
		// spriteNames, with remainsColour indexed in parallel; a sprite at index 2, for example,
		// expects remainsColour[2].
		string remains = sushi.remainsColour[System.Array.IndexOf(sushi.spriteNames, sushi.GetComponentInChildren<tk2dSprite>().spriteName)];
		Engine.Step(1);
		Assert.Equal(remains, GameObject.Find("SushiRemains(Clone)").GetComponent<tk2dSprite>().spriteName);
	}

	[Fact]
	public void AWeaponWithNothingInPlayIsNotSoldAndASavedSelectionOfOneFallsBack()
	{
		GameStart.NewGame();
		GameStart.WaitOutTheOfficeIntro();
		WeaponInfo boomerang = GameModel.instance.weaponModel.allWeaponInfo[WeaponID.Boomerang];
		GameStart.Press("HUD/OpenMenuButton");
		Assert.Null(GameObject.Find("HUD/MainMenu/WeaponsPage/Boomerang"));
		Assert.Equal(WeaponID.Arrow, GameStart.player.playerInfo.lastSelectedWeapon);

		// a save from before, with such a weapon bought and selected
		boomerang.UnlockWeapon();
		GameStart.player.playerInfo.lastSelectedWeapon = WeaponID.Boomerang;
		GameStart.Restart();
		GameStart.WaitOutTheOfficeIntro();
		// After the restart the saved Boomerang selection is replaced by Arrow, and a tap then
		// does Arrow's 10 damage.
		Assert.Equal(WeaponID.Arrow, GameStart.player.playerInfo.lastSelectedWeapon);
		Tap(AboveHead);
		Engine.Step(1);
		Assert.Equal(Boss.hpMax - 10, Boss.hp);
	}

	[Fact]
	public void TheGunsShotFliesWithItsTrailAndItsHitsLeaveBulletHolesByTheirChanceAndBloodOnTheCamera()
	{
		GameStart.NewGame();
		Buy(WeaponID.Dredd);
		// Seed 3 fixes which hits leave bullet holes, which gives exactly one hole on the head
		// after two shots.
		Random.seed = 3;
		Tap(AboveHead);
		Engine.Frame();
		Assert.NotNull(Object.FindObjectOfType<DreddWeaponScript>().transform.Find("BulletTrail(Clone)"));
		Engine.Step(0.3f);
		Tap(AboveHead);
		Engine.Step(0.3f);
		Assert.Single(System.Array.FindAll(Object.FindObjectsOfType<Transform>(), t => t.name == "BulletHole(Clone)" && t.parent.name == "Head"));
		// Both hits put blood on the camera, whereas holes follow chance.
		Assert.Equal(2, System.Array.FindAll(Camera.main.GetComponentsInChildren<Transform>(), t => t.name == "ScreenBlood(Clone)").Length);
	}

	[Fact]
	public void AnAppliedSkinShowsOnThePreviewAndOnTheWeaponInPlay()
	{
		GameStart.NewGame();
		GameStart.WaitOutTheOfficeIntro();
		const string MENU = "HUD/WeaponCustomizationMenu/";
		Buy(WeaponID.Projectile);
		// The four level-ups come before the menu opens, so the Rainbow skin can be picked and
		// applied.
		for ( int i = 0; i < 4; i++ )
			GameStart.player.playerInfo.LevelUp();
		SkinInfo rainbow = GameModel.instance.skinModel.allSkinInfo[SkinID.Rainbow];
		GameStart.player.AddCoins(rainbow.skinCost, IncomeType.IAP);
		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/EditWeaponButton");
		Engine.Frame();
		GameStart.Press(MENU + "SpecialTab");
		WeaponShopTests.Tap(MENU + "SpecialList/Rainbow");
		GameStart.Press(MENU + "ApplyButton");
		GameObject preview = GameObject.Find(MENU + "WeaponIconPlace/WeaponIcon/Sprite");
		Assert.Equal("Projectile", preview.GetComponent<tk2dSprite>().spriteName);
		// The preview keeps the weapon's own sprite and carries the skin in its material, with the
		// rotation in _Angle.
		Assert.Equal(rainbow.rotation, preview.renderer.material.GetFloat("_Angle"));

		GameStart.Press(MENU + "CloseButton");
		GameStart.Press("HUD/CloseMenuButton");
		// Any level-up panels from the four level-ups are closed before the play field is tapped.
		GameStart.CloseLevelUpPanels();
		Tap(AboveHead);
		Material inPlay = GameObject.Find("Projectile(Clone)/Visuals").renderer.material;
		Assert.Equal(rainbow.rotation, inPlay.GetFloat("_Angle"));
		// In play, the thrown projectile's Visuals material holds the same rotation, and it holds
		// the skin's offsetX and offsetY as the gradient map's texture offset.
		Assert.Equal(new Vector2(rainbow.offsetX, rainbow.offsetY), inPlay.GetTextureOffset(GHConst.kPrimaryGradientMap));
	}
}
