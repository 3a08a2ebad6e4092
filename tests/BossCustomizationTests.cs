using UnityEngine;
using Xunit;

public class BossCustomizationTests
{
	const string MENU = "HUD/BossCustomizationMenu/";

	static void PressItem(string iName)
	{
		Assert.True(GameObject.Find(MENU + "ItemList/" + iName).GetComponent<UIButton>().Press());
		Engine.Frame();
	}

	[Fact]
	public void ThePlayerTriesOnBuysRenamesAndVoicesTheBossAndItIsKept()
	{
		GameStart.NewGame();
		GameStart.player.AddCoins(100, IncomeType.BOSS_KILL);
		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/EditBossButton");
		Assert.Equal("Joe", GameStart.TextAt(MENU + "NameText"));
		Assert.Equal("300", GameStart.TextAt(MENU + "ItemList/CLOTHING_Suit/Unlocked/Tag/Cost"));
		Assert.NotNull(GameObject.Find(MENU + "ItemList/CLOTHING_Suit/NewIcon(Clone)"));
		Assert.Equal("Level 3", GameStart.TextAt(MENU + "ItemList/CLOTHING_Sweater/Locked/Level"));

		PressItem("CLOTHING_Suit");
		Assert.Null(GameObject.Find(MENU + "ItemList/CLOTHING_Suit/NewIcon(Clone)"));
		Assert.Equal("Suit", GameObject.Find(MENU + "BossIcon/Clothes").GetComponent<LWFSprite>().movie.currentClip);
		Assert.Equal("Suit", BossScript.GetBossObject().transform.Find("Body/Clothes").GetComponent<LWFSprite>().movie.currentClip);
		Assert.Equal("300", GameStart.TextAt(MENU + "BuyButton/CostText"));
		GameStart.Press(MENU + "BuyButton");
		Assert.Equal(100, GameStart.player.playerInfo.coins);
		Assert.Equal(ClothingID.none, GameModel.instance.bossModel.currentSelectedBoss.clothingID);
		GameStart.player.AddCoins(400, IncomeType.BOSS_KILL);
		GameStart.Press(MENU + "BuyButton");
		Assert.Equal(200, GameStart.player.playerInfo.coins);
		Assert.Null(GameObject.Find(MENU + "BuyButton"));

		GameStart.player.AddXP(300);
		Engine.Frame();
		Assert.Null(GameObject.Find(MENU + "ItemList/CLOTHING_Sweater/Locked"));

		GameStart.Press(MENU + "NameField");
		TouchScreenKeyboard.last.text = "Rex";
		TouchScreenKeyboard.last.done = true;
		Engine.Frame();
		Assert.Equal("Rex", GameStart.TextAt(MENU + "NameText"));
		GameStart.Press(MENU + "VoiceButton");
		Assert.Equal("High", GameStart.TextAt(MENU + "VoiceButton/Text"));
		GameStart.Press(MENU + "CloseButton");
		Assert.False(HUD.isBossCustomizationMenuOpen);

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
