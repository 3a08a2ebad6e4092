/*
 * Follows what the boss editor leaves on the boss in two cases, pressing HUD objects under the
 * shared BossCustomizationTests.MENU path.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// What the boss menu puts on the boss: a free boss item unlocked in the open menu, and one only
/// tried on.
/// </summary>
public class BossItemTryOnTests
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
		// After the FasterButton press and the closing of the level-up panels, the item shows no
		// lock, buy button or price tag, and closing the editor keeps it as the boss's base.
		GameStart.Press("LockedCustomizationPanel(Clone)/FasterButton");
		GameStart.CloseLevelUpPanels();
		Assert.Null(GameObject.Find(MENU + "LockedTag"));
		Assert.Null(GameObject.Find(MENU + "BuyButton"));
		Assert.Null(GameObject.Find(MENU + "ItemList/BASE_Heavy/Unlocked/Tag"));
		GameStart.Press(MENU + "CloseButton");
		Assert.Equal(BossBaseID.Heavy, GameModel.instance.bossModel.currentSelectedBoss.bossBaseID);
	}

	[Fact]
	public void AnItemTriedOnInAClosedMenuIsNotWornByAKillNorByTheNextOpeningsLevelUp()
	{
		GameStart.NewGame();
		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/EditBossButton");
		BossCustomizationTests.PressItem("CLOTHING_Suit");
		GameStart.Press(MENU + "CloseButton");
		GameStart.Press("HUD/CloseMenuButton");
		// The suit was only tried on, and both menus were closed before this XP and the kill;
		// neither the dead boss nor the level-up after reopening may dress it in the suit.
		GameStart.player.AddXP(300);
		StageTests.KillTheBoss();
		BossScript boss = BossScript.GetBossObject();
		Assert.True(boss.isDead);
		Assert.NotEqual("Suit", boss.transform.Find("Body/Clothes").GetComponent<LWFSprite>().movie.currentClip);

		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/EditBossButton");
		GameStart.player.AddXP(300);
		Assert.NotEqual("Suit", boss.transform.Find("Body/Clothes").GetComponent<LWFSprite>().movie.currentClip);
	}
}
