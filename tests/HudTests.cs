/*
 * Presses the HUD's buttons and reads its texts. The tests cover opening the main menu and its
 * tabs, showing and hiding buttons, selling heart packs through the alert panel, counting money
 * texts up, the level-up popup and multiplier bar, the alert panel's delegates and close flags,
 * and the buy button's star trail. Each test starts a new game, and GameStart.Boot clears
 * HUD.mainMenuStateChangedDelegate before it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HudTests
{
	[Fact]
	public void TheMenuButtonsOpenAndCloseTheMainMenuAndItsTabs()
	{
		GameStart.NewGame();
		List<bool> states = new List<bool>();
		// Records each open and close that the menu reports.
		HUD.mainMenuStateChangedDelegate += s => states.Add(s);

		GameStart.Press("HUD/OpenMenuButton");
		Assert.True(HUD.isMainMenuOpen);
		// The menu opens on the weapons page and hides its own open button; a tab press swaps one
		// page for another.
		Assert.NotNull(GameObject.Find("HUD/MainMenu/WeaponsPage"));
		Assert.Null(GameObject.Find("HUD/OpenMenuButton"));
		GameStart.Press("HUD/MainMenu/StagesTab");
		Assert.NotNull(GameObject.Find("HUD/MainMenu/StagesPage"));
		Assert.Null(GameObject.Find("HUD/MainMenu/WeaponsPage"));

		GameStart.Press("HUD/CloseMenuButton");
		Assert.False(HUD.isMainMenuOpen);
		Assert.Null(GameObject.Find("HUD/MainMenu"));
		Assert.Null(GameObject.Find("HUD/CloseMenuButton"));
		// Exactly one true and one false: one report for the open and one for the close.
		Assert.Equal(new[] { true, false }, states);

		// Opening straight to a tab needs a frame before the page exists.
		HUD.instance.OpenMainMenuToTab(HUDTab.BOSSES);
		Engine.Frame();
		Assert.NotNull(GameObject.Find("HUD/MainMenu/BossesPage"));
		Assert.Null(GameObject.Find("HUD/MainMenu/StagesPage"));
	}

	[Fact]
	public void TheHudShowsAndHidesItsButtonsInPairs()
	{
		GameStart.NewGame();
		HUD hud = HUD.instance;
		Assert.Null(GameObject.Find("HUD/FreeCoinButton"));
		hud.ShowFreeCoinButton();
		Assert.Equal("", GameStart.TextAt("HUD/FreeCoinButton/Text"));
		// Hiding the button this way also counts one ignored free reward.
		hud.HideAndIgnoreFreeCoinButton();
		Assert.Null(GameObject.Find("HUD/FreeCoinButton"));
		Assert.Equal(1, GameStart.player.playerInfo.inGameFreeRewardIgnoreCount);

		hud.HideHeartButton();
		Assert.Null(GameObject.Find("HUD/HeartButton"));
		hud.ShowHeartButton();
		Assert.Equal("0", GameStart.TextAt("HUD/HeartButton/HeartText"));
	}

	[Fact]
	public void TheHeartButtonSellsAHeartPackForDiamondsWhenThePlayerHasEnough()
	{
		GameStart.NewGame();
		PlayerInfo player = GameStart.player.playerInfo;
		GameStart.player.AddDiamonds(GHConst.HEART_PACK_DIAMOND_COST + 5, IncomeType.IAP);

		GameStart.Press("HUD/HeartButton");
		// The alert asks before any diamonds are spent; Yes buys one pack and leaves 5 diamonds.
		Assert.Equal("Buy 15 hearts for 35 diamonds?", GameStart.TextAt("AlertPanel(Clone)/Description"));
		GameStart.Press("AlertPanel(Clone)/YesButton");
		Assert.Equal(GHConst.HEARTS_PER_PACK, player.revives);
		Assert.Equal(5, player.diamonds);
		Assert.Null(GameObject.Find("AlertPanel(Clone)"));

		// With 5 diamonds, Yes buys nothing and the totals stay the same.
		GameStart.Press("HUD/HeartButton");
		GameStart.Press("AlertPanel(Clone)/YesButton");
		Assert.Equal(GHConst.HEARTS_PER_PACK, player.revives);
		Assert.Equal(5, player.diamonds);

		GameStart.Press("HUD/HeartButton");
		GameStart.Press("AlertPanel(Clone)/NoButton");
		Assert.Null(GameObject.Find("AlertPanel(Clone)"));
		Assert.Equal(5, player.diamonds);
	}

	[Fact]
	public void TheMoneyTextsCountUpInStepsAndShowTheLoadedTotals()
	{
		GameStart.NewGame();
		GameStart.player.AddCoins(100, IncomeType.BOSS_KILL);
		GameStart.player.AddHearts(3, IncomeType.ADS);
		Engine.Step(0.1f);
		int shown = int.Parse(GameStart.TextAt("HUD/StatsBar/CoinText"));
		// A tenth of a second after earning 100, the text is partway through its count-up; two
		// seconds later it shows the full 100.
		Assert.InRange(shown, 1, 99);
		Engine.Step(2f);
		Assert.Equal("100", GameStart.TextAt("HUD/StatsBar/CoinText"));
		Assert.Equal("3", GameStart.TextAt("HUD/HeartButton/HeartText"));

		// a drop is shown at once
		GameStart.player.SpendCoins(40);
		Engine.Frame();
		Assert.Equal("60", GameStart.TextAt("HUD/StatsBar/CoinText"));

		GameStart.player.AddDiamonds(7, IncomeType.OBJECTIVE);
		// The restart loads the saved totals, and the texts show them at once.
		GameStart.Restart();
		Assert.Equal("60", GameStart.TextAt("HUD/StatsBar/CoinText"));
		Assert.Equal("7", GameStart.TextAt("HUD/StatsBar/DiamondText"));
		Assert.Equal("3", GameStart.TextAt("HUD/HeartButton/HeartText"));
	}

	[Fact]
	public void ALevelUpOpensThePopupAndTheMultiplierBarFollowsTheKills()
	{
		GameStart.NewGame();
		GameStart.player.AddXP(100);
		Engine.Frame();
		Assert.Equal("Level 2", GameStart.TextAt("LevelUpPanel(Clone)/PanelObjects/LevelText"));
		Assert.Equal("Intern", GameStart.TextAt("LevelUpPanel(Clone)/PanelObjects/NewRankText"));
		Assert.Equal("+1", GameStart.TextAt("LevelUpPanel(Clone)/PanelObjects/RewardText"));
		GameStart.Press("LevelUpPanel(Clone)/YesButton");
		Assert.Null(GameObject.Find("LevelUpPanel(Clone)"));

		// Each kill reported through the delegate adds 1%: 25 kills give 25%, and the front bar
		// scales to a quarter of its maximum width.
		Assert.Equal("0%", GameStart.TextAt("HUD/MultiplierBar/PercentageText"));
		for (int i = 0; i < 25; i++)
			WeaponManager.BossDeathDelegate(false, WeaponID.Fan, null, false);
		Assert.Equal("25%", GameStart.TextAt("HUD/MultiplierBar/PercentageText"));
		MultiplierBarScript bar = GameObject.Find("HUD/MultiplierBar").GetComponent<MultiplierBarScript>();
		Assert.Equal(bar.maxBarWidth / 4, bar.frontBar.scale.x, 3);
		// The bar's right end moves with the scale, to the same quarter width.
		Assert.Equal(bar.maxBarWidth / 4, bar.frontBarRight.transform.localPosition.x, 3);
	}

	[Fact]
	public void TheDialogCallsItsDelegatesAndClosesAsItsFlagsSay()
	{
		GameStart.NewGame();
		List<string> calls = new List<string>();
		PanelScript panel = HUD.instance.panelModel.ShowAlertPanel("Title", "Text", "Yes", p => calls.Add("yes"), "No", p => calls.Add("no"));
		panel.closeButtonDelegate = p => calls.Add("close");
		panel.backgroundCloseButtonDelegate = p => calls.Add("background");
		// With both flags off, the background and the Yes and No buttons call their delegates but
		// leave the panel open.
		panel.bigCloseButtonNeedToDestroyPanel = false;
		panel.pressButtonDestroyPanel = false;
		Engine.Frame();

		GameStart.Press("AlertPanel(Clone)/Background");
		GameStart.Press("AlertPanel(Clone)/YesButton");
		GameStart.Press("AlertPanel(Clone)/NoButton");
		Assert.Equal(new[] { "background", "yes", "no" }, calls);
		Assert.NotNull(GameObject.Find("AlertPanel(Clone)"));
		// The small close button both calls its delegate and closes the panel.
		GameStart.Press("AlertPanel(Clone)/SmallCloseButton");
		Assert.Equal("close", calls[3]);
		Assert.Null(GameObject.Find("AlertPanel(Clone)"));
	}

	[Fact]
	public void TheHeartDialogsBuyButtonRunsItsStarTrailRoundItsCorners()
	{
		GameStart.NewGame();
		GameStart.Press("HUD/HeartButton");
		BuyButtonScript buyButton = GameObject.Find("AlertPanel(Clone)/YesButton").GetComponent<BuyButtonScript>();
		HashSet<Vector3> visited = new HashSet<Vector3>();
		// Samples the star trail's position on each of 40 frames. HashSet uses Vector3 equality,
		// so the trail must stand on each corner at some frame.
		for (int i = 0; i < 40; i++)
		{
			Engine.Frame();
			visited.Add(buyButton.starTrail.transform.position);
		}
		Assert.Contains(buyButton.topRight.position, visited);
		Assert.Contains(buyButton.bottomRight.position, visited);
		Assert.Contains(buyButton.bottomLeft.position, visited);
	}
}
