/*
 * Drives the menus by name through GameStart.Press and WeaponShopTests.Tap, then reads the results
 * back through GameStart.TextAt, GameObject.Find and the game's models. Paths name objects in the
 * scene hierarchy, and "(Clone)" marks panels created at run time. Several tests call
 * GameStart.Restart to show that a choice was saved rather than only held in memory.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The menus as a new user meets them: the push label, boss items that unlock, skins that show and
/// weapons with nothing in play.
/// </summary>
public class MenuSkinTests
{
	[Fact]
	public void ThePushLabelShowsTheStateFromEitherStart()
	{
		GameStart.NewGame();
		GameStart.Press("HUD/OptionButton");
		// The push label uses two text objects: Text carries the off state and Text2 the on state,
		// and the one not in use reads as null.
		Assert.Equal("Push: off", GameStart.TextAt("OptionPanel(Clone)/PushButton/Text"));
		GameStart.Press("OptionPanel(Clone)/PushButton");
		Assert.Equal("Push: on", GameStart.TextAt("OptionPanel(Clone)/PushButton/Text2"));

		// After the restart the on state is read back, and turning it off again stores 0 under the
		// "Push" PlayerPrefs key.
		GameStart.Restart();
		GameStart.Press("HUD/OptionButton");
		Assert.Null(GameStart.TextAt("OptionPanel(Clone)/PushButton/Text"));
		Assert.Equal("Push: on", GameStart.TextAt("OptionPanel(Clone)/PushButton/Text2"));
		GameStart.Press("OptionPanel(Clone)/PushButton");
		Assert.False(GameModel.allowNotification);
		Assert.Equal(0, PlayerPrefs.GetInt("Push"));
		Assert.Equal("Push: off", GameStart.TextAt("OptionPanel(Clone)/PushButton/Text"));
		Assert.Null(GameStart.TextAt("OptionPanel(Clone)/PushButton/Text2"));
		GameStart.Press("OptionPanel(Clone)/PushButton");
		Assert.True(GameModel.allowNotification);
		Assert.Equal("Push: on", GameStart.TextAt("OptionPanel(Clone)/PushButton/Text2"));
	}

	/// <summary>
	/// Shares the boss customization menu path with BossCustomizationTests, so both classes address
	/// the same objects.
	/// </summary>
	const string MENU = BossCustomizationTests.MENU;

	[Fact]
	public void ALockedFreeBossItemShowsTheLockedNoticeAndItsTagGoesWithTheUnlock()
	{
		GameStart.NewGame();
		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/EditBossButton");
		GameStart.Press(MENU + "Categories/BASE");
		BossCustomizationTests.PressItem("BASE_Heavy");
		// The locked item shows its unlock level on the tag; Buy opens the locked notice instead
		// of applying the item, and Never closes the notice with the Standard base still selected.
		Assert.Equal("Unlocks at level 2", GameStart.TextAt(MENU + "LockedTag/Text"));
		GameStart.Press(MENU + "BuyButton");
		Assert.Equal("Unlocks at level 2", GameStart.TextAt("LockedCustomizationPanel(Clone)/Description"));
		GameStart.Press("LockedCustomizationPanel(Clone)/NeverButton");
		Assert.Equal(BossBaseID.Standard, GameModel.instance.bossModel.currentSelectedBoss.bossBaseID);

		// 100 XP reaches level 2, which unlocks BASE_Heavy; the level-up panels are closed and one
		// second is stepped before the tag is checked again.
		GameStart.player.AddXP(100);
		GameStart.CloseLevelUpPanels();
		Engine.Step(1);
		Assert.Null(GameObject.Find(MENU + "LockedTag"));
		BossCustomizationTests.PressItem("BASE_Heavy");
		GameStart.Press(MENU + "CloseButton");
		// Closing the menu keeps the Heavy base that was picked once it was unlocked.
		Assert.Equal(BossBaseID.Heavy, GameModel.instance.bossModel.currentSelectedBoss.bossBaseID);
	}

	[Fact]
	public void AWeaponWithNothingInPlayHasNoTileAndItsPartsNeitherDropNorAreSold()
	{
		GameStart.NewGame();
		GameStart.Press("HUD/OpenMenuButton");
		// Laser and Crab get no tile on the weapons page, and Tesla's requirement list opens an
		// inventory that shows Cable but no Lens.
		Assert.Null(GameObject.Find("HUD/MainMenu/WeaponsPage/Laser"));
		Assert.Null(GameObject.Find("HUD/MainMenu/WeaponsPage/Crab"));
		WeaponShopTests.Tap("HUD/MainMenu/WeaponsPage/Tesla");
		GameStart.Press("HUD/MainMenu/UniqueWeaponPanel/Requirement/Part0");
		Assert.NotNull(GameObject.Find("InventoryPanel(Clone)/Cable"));
		Assert.Null(GameObject.Find("InventoryPanel(Clone)/Lens"));

		// Both drop chances are set to 1, so after the half-second step the parts that can drop
		// have a positive chance, while Lens stays at 0.
		GameModel.instance.serverVars.LoadFromJSON("{\"BossWeaponPartDropChance\": 1.0, \"BossWeaponPartDropChanceMax\": 1.0}", false);
		GameModel.instance.weaponModel.IncrementWeaponPart(WeaponPartID.Cable);
		Engine.Step(0.5f);
		Assert.Equal(0f, GameModel.instance.weaponModel.allWeaponPartInfo[WeaponPartID.Lens].dropChance);
		Assert.True(GameModel.instance.weaponModel.allWeaponPartInfo[WeaponPartID.Coil].dropChance > 0);
	}

	const string SKINS = "HUD/WeaponCustomizationMenu/";

	/// <summary>
	/// Looks up the preview sprite on every call, so each call returns the material as the current
	/// skin left it.
	/// </summary>
	static Material Preview()
	{
		return GameObject.Find(SKINS + "WeaponIconPlace/WeaponIcon/Sprite").renderer.material;
	}

	[Fact]
	public void AnAppliedSkinKeepsItsOwnLookOnThePreviewTheTileAndInPlay()
	{
		GameStart.NewGame();
		GameStart.WaitOutTheOfficeIntro();
		WeaponTests.Buy(WeaponID.Projectile);
		GameStart.player.playerInfo.LevelUp();
		GameStart.CloseLevelUpPanels();
		GameStart.player.AddCoins(100, IncomeType.IAP);
		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/EditWeaponButton");
		Engine.Frame();
		// plain is the gradient map's scale before any skin; colour taps change the map's offset,
		// which must differ between Red and Blue and from zero, while the Stripes pattern changes
		// its scale.
		Vector2 plain = Preview().GetTextureScale(GHConst.kPrimaryGradientMap);
		WeaponShopTests.Tap(SKINS + "BasicList/Red");
		Vector2 red = Preview().GetTextureOffset(GHConst.kPrimaryGradientMap);
		WeaponShopTests.Tap(SKINS + "BasicList/Blue");
		Vector2 blue = Preview().GetTextureOffset(GHConst.kPrimaryGradientMap);
		Assert.NotEqual(Vector2.zero, red);
		Assert.NotEqual(red, blue);

		GameStart.Press(SKINS + "PatternTab");
		WeaponShopTests.Tap(SKINS + "PatternList/Stripes");
		GameStart.Press(SKINS + "ApplyButton");
		// Stripes doubles the scale. The same doubled scale is then expected on the weapon page
		// tile, on the projectile spawned in play and, after the restart, on the preview again, so
		// the applied skin is saved.
		Assert.Equal(plain * 2, Preview().GetTextureScale(GHConst.kPrimaryGradientMap));
		GameStart.Press(SKINS + "CloseButton");
		Material tile = GameObject.Find("HUD/MainMenu/WeaponsPage/Projectile/SkinIcon").renderer.material;
		Assert.Equal(plain * 2, tile.GetTextureScale(GHConst.kPrimaryGradientMap));
		GameStart.Press("HUD/CloseMenuButton");
		WeaponTests.Tap(WeaponTests.AboveHead);
		Assert.Equal(plain * 2, GameObject.Find("Projectile(Clone)/Visuals").renderer.material.GetTextureScale(GHConst.kPrimaryGradientMap));

		GameStart.Restart();
		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/EditWeaponButton");
		Engine.Frame();
		Assert.Equal(plain * 2, Preview().GetTextureScale(GHConst.kPrimaryGradientMap));
	}

	[Fact]
	public void TheFlyingBirdWearsItsSkinInPlayAndItsNeckOnceItBreaksApart()
	{
		GameStart.NewGame();
		// The skin is set directly on the weapon model rather than through the menu.
		GameModel.instance.weaponModel.allWeaponInfo[WeaponID.FlyingBird].SetSkinID(SkinID.Red);
		WeaponTests.Select(WeaponID.FlyingBird);
		WeaponTests.Tap(WeaponTests.Part("LeftHand"));
		Material body = Object.FindObjectOfType<FlyingBirdWeaponScript>().transform.Find("Body").renderer.material;
		SkinInfo red = GameModel.instance.skinModel.allSkinInfo[SkinID.Red];
		// The body's offset on the gradient map must equal Red's offsetX and offsetY from the skin
		// model.
		Assert.Equal(new Vector2(red.offsetX, red.offsetY), body.GetTextureOffset(GHConst.kPrimaryGradientMap));

		// the neck, inactive until the bird breaks apart, was skinned while inactive
		Engine.Step(1);
		WeaponTests.Select(WeaponID.Arrow);
		WeaponTests.Tap(WeaponTests.AboveHead);
		// Waits for the neck to appear at the scene root; the loop ends as soon as /Neck exists,
		// or after 100 frames.
		for ( int i = 0; i < 100 && GameObject.Find("/Neck") == null; i++ )
			Engine.Frame();
		Material neck = GameObject.Find("/Neck").renderer.material;
		Assert.Equal(new Vector2(red.offsetX, red.offsetY), neck.GetTextureOffset(GHConst.kPrimaryGradientMap));
	}
}
