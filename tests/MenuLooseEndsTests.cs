using UnityEngine;
using Xunit;

/// <summary>
/// The last loose ends a new user meets: a free boss item unlocked in the open menu, and the flying
/// bird's neck.
/// </summary>
public class MenuLooseEndsTests
{
	const string MENU = BossCustomizationTests.MENU;

	[Fact]
	public void AFreeBossItemPickedWhileLockedIsWornWhenTheOpenMenusLevelUpUnlocksIt()
	{
		GameStart.NewGame();
		GameStart.player.AddDiamonds(10, IncomeType.IAP);
		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/EditBossButton");
		GameStart.Press(MENU + "Categories/BASE");
		BossCustomizationTests.PressItem("BASE_Heavy");
		GameStart.Press(MENU + "BuyButton");
		GameStart.Press("LockedCustomizationPanel(Clone)/FasterButton");
		GameStart.CloseLevelUpPanels();
		Assert.Null(GameObject.Find(MENU + "LockedTag"));
		Assert.Null(GameObject.Find(MENU + "BuyButton"));
		Assert.Null(GameObject.Find(MENU + "ItemList/BASE_Heavy/Unlocked/Tag"));
		GameStart.Press(MENU + "CloseButton");
		Assert.Equal(BossBaseID.Heavy, GameModel.instance.bossModel.currentSelectedBoss.bossBaseID);
	}

	[Fact]
	public void ABrokenFlyingBirdsNeckWearsItsSkin()
	{
		GameStart.NewGame();
		GameModel.instance.weaponModel.allWeaponInfo[WeaponID.FlyingBird].SetSkinID(SkinID.Red);
		WeaponTests.Select(WeaponID.FlyingBird);
		WeaponTests.Tap(WeaponTests.Part("LeftHand"));
		Engine.Step(1);
		WeaponTests.Select(WeaponID.Arrow);
		WeaponTests.Tap(WeaponTests.AboveHead);
		for ( int i = 0; i < 100 && GameObject.Find("/Neck") == null; i++ )
			Engine.Frame();
		Material neck = GameObject.Find("/Neck").renderer.material;
		SkinInfo red = GameModel.instance.skinModel.allSkinInfo[SkinID.Red];
		Assert.Equal(new Vector2(red.offsetX, red.offsetY), neck.GetTextureOffset(GHConst.kPrimaryGradientMap));
	}
}
