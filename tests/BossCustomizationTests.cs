/*
 * Plays the boss editor and the bosses page through the HUD, pressing objects by path and reading
 * their texts, then checks coin and diamond totals and that choices survive GameStart.Restart.
 * PressItem and PressTile press a UIButton, assert that it took the press, then run one frame so
 * the menu shows the result before the next assertion.
 */
using UnityEngine;
using Xunit;

public class BossCustomizationTests
{
	internal const string MENU = "HUD/BossCustomizationMenu/";

	/// <summary>
	/// A refused press fails here, at the press itself, instead of at a later assertion about its
	/// effect.
	/// </summary>
	internal static void PressItem(string iName)
	{
		Assert.True(GameObject.Find(MENU + "ItemList/" + iName).GetComponent<UIButton>().Press());
		Engine.Frame();
	}

	[Fact]
	public void ThePlayerTriesOnBuysRenamesAndVoicesTheBossAndItIsKept()
	{
		GameStart.NewGame();
		// The player holds exactly these 100 coins, as the check after the failed buy shows, which
		// is short of the suit's 300.
		GameStart.player.AddCoins(100, IncomeType.BOSS_KILL);
		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/EditBossButton");
		Assert.Equal("Joe", GameStart.TextAt(MENU + "NameText"));
		Assert.Equal("300", GameStart.TextAt(MENU + "ItemList/CLOTHING_Suit/Unlocked/Tag/Cost"));
		Assert.NotNull(GameObject.Find(MENU + "ItemList/CLOTHING_Suit/NewIcon(Clone)"));
		Assert.Equal("Level 3", GameStart.TextAt(MENU + "ItemList/CLOTHING_Sweater/Locked/Level"));

		// Pressing an item only tries it on: the new mark goes, and the editor icon and the boss
		// on stage both show the suit clip, while the saved clothing stays none until it is
		// bought.
		PressItem("CLOTHING_Suit");
		Assert.Null(GameObject.Find(MENU + "ItemList/CLOTHING_Suit/NewIcon(Clone)"));
		Assert.Equal("Suit", GameObject.Find(MENU + "BossIcon/Clothes").GetComponent<LWFSprite>().movie.currentClip);
		Assert.Equal("Suit", BossScript.GetBossObject().transform.Find("Body/Clothes").GetComponent<LWFSprite>().movie.currentClip);
		Assert.Equal("300", GameStart.TextAt(MENU + "BuyButton/CostText"));
		// With 100 coins against 300 the buy changes nothing; after 400 more coins the total is
		// 500 and buying leaves 200.
		GameStart.Press(MENU + "BuyButton");
		Assert.Equal(100, GameStart.player.playerInfo.coins);
		Assert.Equal(ClothingID.none, GameModel.instance.bossModel.currentSelectedBoss.clothingID);
		GameStart.player.AddCoins(400, IncomeType.BOSS_KILL);
		GameStart.Press(MENU + "BuyButton");
		Assert.Equal(200, GameStart.player.playerInfo.coins);
		// Once the suit is bought, the buy button and the item's price tag are both gone.
		Assert.Null(GameObject.Find(MENU + "BuyButton"));
		Assert.Null(GameObject.Find(MENU + "ItemList/CLOTHING_Suit/Unlocked/Tag"));

		// Switching category replaces the item list, so the suit entry is gone, and the category
		// just left is tinted gray.
		GameStart.Press(MENU + "Categories/HAIR");
		Assert.Equal("100", GameStart.TextAt(MENU + "ItemList/HAIR_Short/Unlocked/Tag/Cost"));
		Assert.Null(GameObject.Find(MENU + "ItemList/CLOTHING_Suit"));
		Assert.Equal(Color.gray, GameObject.Find(MENU + "Categories/CLOTHING").GetComponent<tk2dSprite>().color);
		GameStart.Press(MENU + "Categories/CLOTHING");
				// 300 XP is enough here to reach the sweater's level 3; its Locked child is gone
				// once a frame has run.
				GameStart.player.AddXP(300);
		Engine.Frame();
		Assert.Null(GameObject.Find(MENU + "ItemList/CLOTHING_Sweater/Locked"));

		// The name field opens a touch keyboard; the test fills TouchScreenKeyboard.last and marks
		// it done, and the new name shows after the next frame.
		GameStart.Press(MENU + "NameField");
		TouchScreenKeyboard.last.text = "Rex";
		TouchScreenKeyboard.last.done = true;
		Engine.Frame();
		Assert.Equal("Rex", GameStart.TextAt(MENU + "NameText"));
		GameStart.Press(MENU + "VoiceButton");
		Assert.Equal("High", GameStart.TextAt(MENU + "VoiceButton/Text"));
		GameStart.Press(MENU + "CloseButton");
		Assert.False(HUD.isBossCustomizationMenuOpen);

		// The restart checks that the name, the bought suit, the voice and the cleared new mark
		// were saved, and that the rebuilt boss wears the suit.
		GameStart.Restart();
		BossCustomizationProfile boss = GameModel.instance.bossModel.currentSelectedBoss;
		Assert.Equal("Rex", boss.bossName);
		Assert.Equal(ClothingID.Suit, boss.clothingID);
		Assert.Equal(BossVoiceID.High, boss.bossVoiceID);
		Assert.True(GameModel.instance.bossModel.allClothingInfo[ClothingID.Suit].isBought);
		Assert.False(GameModel.instance.bossModel.allClothingInfo[ClothingID.Suit].isNew);
		Assert.Equal("Suit", BossScript.GetBossObject().transform.Find("Body/Clothes").GetComponent<LWFSprite>().movie.currentClip);
	}
}

public class BossMenuTests
{
	const string PAGE = "HUD/MainMenu/BossesPage/";

	internal static void PressTile(string iPath)
	{
		Assert.True(GameObject.Find(iPath).GetComponent<UIButton>().Press());
		Engine.Frame();
	}

	[Fact]
	public void TheBossesPageSellsNewBossesAndAPressSelectsTheNextToSpawn()
	{
		GameStart.NewGame();
		// Worked totals: 1,500 coins pay the first new boss's 1,000, leaving 500; 25 diamonds pay
		// the second boss's 20, leaving 5.
		GameStart.player.AddCoins(1500, IncomeType.BOSS_KILL);
		GameStart.player.AddDiamonds(25, IncomeType.OBJECTIVE);
		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/BossesTab");
		Assert.Equal("Joe", GameStart.TextAt(PAGE + "Boss0/Name"));
		Assert.Equal("New boss", GameStart.TextAt(PAGE + "NewBoss/Name"));

		PressTile(PAGE + "NewBoss");
		Assert.Equal("1,000", GameStart.TextAt("NewBossPanel(Clone)/CoinBuyButton/Price"));
		Assert.Equal("10", GameStart.TextAt("NewBossPanel(Clone)/DiamondBuyButton/Price"));
		GameStart.Press("NewBossPanel(Clone)/CoinBuyButton");
		Assert.Null(GameObject.Find("NewBossPanel(Clone)"));
		Assert.Equal(500, GameStart.player.playerInfo.coins);
		Assert.Equal("Boss 2", GameStart.TextAt(PAGE + "Boss1/Name"));

		PressTile(PAGE + "NewBoss");
		// The diamond price has risen from 10 to 20 after the first new boss was bought.
		Assert.Equal("20", GameStart.TextAt("NewBossPanel(Clone)/DiamondBuyButton/Price"));
		GameStart.Press("NewBossPanel(Clone)/DiamondBuyButton");
		Assert.Equal(5, GameStart.player.playerInfo.diamonds);
		Assert.Equal(3, GameModel.instance.bossModel.allUserBossCustomizations.Count);

		PressTile(PAGE + "NewBoss");
		// With 500 coins and 5 diamonds left, both buy buttons refuse the press and the boss count
		// stays at 3.
		Assert.False(GameObject.Find("NewBossPanel(Clone)/DiamondBuyButton").GetComponent<tk2dButton>().Press());
		Assert.False(GameObject.Find("NewBossPanel(Clone)/CoinBuyButton").GetComponent<tk2dButton>().Press());
		GameStart.Press("NewBossPanel(Clone)/CloseButton");
		Assert.Null(GameObject.Find("NewBossPanel(Clone)"));
		Assert.Equal(3, GameModel.instance.bossModel.allUserBossCustomizations.Count);

		// Selecting Boss1 sets the boss that the next revive spawns; the old boss is removed and a
		// frame runs before ReviveBoss, and the restart shows index 1 was saved.
		PressTile(PAGE + "Boss1");
		Assert.Equal("Boss 2", GameModel.instance.bossModel.currentSelectedBoss.bossName);
		GameStart.Press("HUD/CloseMenuButton");
		BossHandler.instance.RemoveBoss(BossScript.GetBossObject());
		Engine.Frame();
		BossHandler.instance.ReviveBoss();
		Assert.Equal("Boss 2", BossHandler.instance.bossCustomizationProfile.bossName);
		Assert.Equal(1, GameStart.Restart().playerModel.playerInfo.lastSelectedBossIndex);
	}
}
