/*
 * Drives the narrator bubble and the tutorials by pressing HUD objects found by path and reading
 * their text. Engine steps between presses give timed bubbles and arrows time to appear or close.
 * The first test follows a fresh install's intro, and the others follow a bought weapon or boss,
 * including the Chinese text.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The narrator's speech bubble and the tutorials it walks the player through.
/// </summary>
public class TutorialTests
{
	[Fact]
	public void OnTheFirstLaunchTheIntroWalksTheHeartMenuAndScratchCardButtonsInTurn()
	{
		GameStart.FirstLaunch();
		HUD hud = HUD.instance;
		// On first launch the heart button sits outside the HUD at its intro position, and it
		// moves under the HUD once the alert is answered with No.
		Assert.Null(GameObject.Find("HUD/HeartButton"));
		Assert.Equal(new Vector3(375, 160, -5), GameObject.Find("HeartButton").transform.localPosition);

		GameStart.Press("HeartButton");
		GameStart.Press("AlertPanel(Clone)/NoButton");
		Assert.NotNull(GameObject.Find("HUD/HeartButton"));
		Assert.Null(GameObject.Find("HUD/OpenMenuButton"));

		GameStart.Press("OpenMenuButton");
		Engine.Step(0.5f);
		Assert.False(HUD.isMainMenuOpen);
		Assert.NotNull(GameObject.Find("HUD/OpenMenuButton"));
		Assert.NotNull(GameObject.Find("ScratchCardButton/TutorialArrow(Clone)"));
		// While the tutorial arrow points at it, the scratch-card button is on the Enemy layer;
		// once it is pressed, it is back on the HUD layer.
		Assert.Equal(LayerMask.NameToLayer("Enemy"), hud.scratchCardButton.gameObject.layer);

		GameStart.Press("ScratchCardButton");
		Engine.Step(0.1f);
		Assert.NotNull(GameObject.Find("ScratchCardScreen(Clone)"));
		Assert.NotNull(GameObject.Find("TutorialBlocker(Clone)"));
		Assert.NotNull(GameObject.Find("ScratchCardButton/TapTarget"));
		Assert.Equal(LayerMask.NameToLayer("HUD"), hud.scratchCardButton.gameObject.layer);

		// The narrator's text is only expected after three seconds on the scratch screen.
		Engine.Step(3f);
		Assert.Equal("Beginner's luck! Scratch your free card and win up to 10000 coins.", GameStart.TextAt("HUD/Narrator/Bubble/Text"));
		Assert.Equal("Let's scratch!", GameStart.TextAt("HUD/Narrator/Bubble/ButtonText"));
		GameStart.Press("HUD/Narrator/Bubble");
		Assert.Null(GameObject.Find("HUD/Narrator"));
		Assert.Equal("OK", hud.rightWay.yesButtonText.Text);

		GameStart.Press("ScratchCardScreen(Clone)/CloseButton");
		Assert.Null(GameObject.Find("TutorialBlocker(Clone)"));
		Assert.NotNull(GameObject.Find("HUD/ScratchCardButton"));
	}

	[Fact]
	public void ABoughtWeaponIsAnnouncedInTheBubbleUntilATapOrItsTimeAndEachMessageOnlyUpToItsMaximum()
	{
		const string PAGE = "HUD/MainMenu/WeaponsPage/";
		GameStart.NewGame();
		// 5000 coins cover the weapons tapped on the page below.
		GameStart.player.AddCoins(5000, IncomeType.IAP);
		GameStart.Press("HUD/OpenMenuButton");
		WeaponShopTests.Tap(PAGE + "Sushi");
		Assert.Equal("Sushi, served fast.", GameStart.TextAt("HUD/Narrator/Bubble/Text"));
		GameStart.Press("HUD/Narrator/Bubble");
		Assert.Null(GameObject.Find("HUD/Narrator"));

		// a weapon without a message of its own gets the newspaper's, which closes by itself
		WeaponShopTests.Tap(PAGE + "Toothpick");
		Assert.Equal("Roll up the newspaper and swat him.", GameStart.TextAt("HUD/Narrator/Bubble/Text"));
		// Seven seconds outlast the newspaper message's own time, so the bubble closes without a
		// tap.
		Engine.Step(7f);
		Assert.Null(GameObject.Find("HUD/Narrator"));
		GameStart.Press("HUD/CloseMenuButton");
		Assert.NotNull(GameObject.Find("HUD/OpenMenuButton"));

		// each was shown its one time, and that is kept over a restart
		GameStart.Restart();
		GameStart.Press("HUD/OpenMenuButton");
		WeaponShopTests.Tap(PAGE + "Projectile");
		Assert.True(GameModel.instance.weaponModel.allWeaponInfo[WeaponID.Projectile].isUnlocked);
		// A null text here checks that no bubble was opened for this purchase.
		Assert.Null(GameStart.TextAt("HUD/Narrator/Bubble/Text"));
	}

	[Fact]
	public void ABoughtBossIsAnnouncedPageByPageAndItsIconPulsesUntilTheBossMenuOpens()
	{
		GameStart.NewGame();
		// These coins, recorded as boss-kill income, pay for the boss bought with coins below.
		GameStart.player.AddCoins(1000, IncomeType.BOSS_KILL);
		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/BossesTab");
		BossMenuTests.PressTile("HUD/MainMenu/BossesPage/NewBoss");
		GameStart.Press("NewBossPanel(Clone)/CoinBuyButton");
		GameObject editBossButton = GameObject.Find("HUD/MainMenu/EditBossButton");
		// The edit-boss button is on the Enemy layer from the purchase on, stays there through the
		// second page, and is on HUD one frame after it is pressed.
		Assert.Equal(LayerMask.NameToLayer("Enemy"), editBossButton.layer);

		Assert.Equal("A new boss joined your collection.", GameStart.TextAt("HUD/Narrator/Bubble/Text"));
		GameStart.Press("HUD/Narrator/Bubble");
		Assert.Equal("Dress him up in the boss menu.", GameStart.TextAt("HUD/Narrator/Bubble/Text"));
		Assert.Equal(LayerMask.NameToLayer("Enemy"), editBossButton.layer);

		GameStart.Press("HUD/MainMenu/EditBossButton");
		Engine.Frame();
		Assert.Equal(LayerMask.NameToLayer("HUD"), editBossButton.layer);
		Engine.Step(7f);
		Assert.Null(GameObject.Find("HUD/Narrator"));
	}

	[Fact]
	public void InChineseTheBoughtBossIsAnnouncedInOneChinesePage()
	{
		GameStart.NewGame();
		// The language is switched after NewGame and before the purchase, so the announcement is
		// built in Chinese.
		GameModel.language = Language.ZH;
		GameStart.player.AddCoins(1000, IncomeType.BOSS_KILL);
		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/BossesTab");
		BossMenuTests.PressTile("HUD/MainMenu/BossesPage/NewBoss");
		GameStart.Press("NewBossPanel(Clone)/CoinBuyButton");
		Assert.Equal("新老板加入了你的收藏。", GameStart.TextAt("HUD/Narrator/Bubble/Text"));
		GameStart.Press("HUD/Narrator/Bubble");
		// A single press closes the narrator, so the Chinese announcement has one page, where the
		// English one has two.
		Assert.Null(GameObject.Find("HUD/Narrator"));
	}
}
