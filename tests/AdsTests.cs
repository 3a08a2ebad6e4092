/*
 * Drives the ad and reward flows through the running game and checks the HUD free-coin button,
 * interstitials, rewarded tasks and the rating offer. Boss deaths are simulated through
 * WeaponManager.BossDeathDelegate, and ads are counted from Debug log lines by prefix.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AdsTests
{
	/// <summary>
	/// Every death is fired before a single engine frame runs, so iCount deaths share one frame
	/// instead of getting a frame each.
	/// </summary>
	static void KillBosses(int iCount)
	{
		for (int i = 0; i < iCount; i++)
			WeaponManager.BossDeathDelegate(false, default(WeaponID), null, false);
		Engine.Frame();
	}

	/// <summary>
	/// The count covers every matching line logged so far, so tests compare against running totals:
	/// the interstitial test expects 0, then 1, then still 1.
	/// </summary>
	static int Shown(string iAd)
	{
		return Debug.lines.Count(line => line.StartsWith(iAd));
	}

	[Fact]
	public void AfterEnoughKillsTheFreeCoinButtonPlaysAVideoAndPaysTheServersAmount()
	{
		GameStart.NewGame();
		GameStart.player.playerInfo.SetLevel(5);
		// A zero chance keeps boss-death interstitials out, as the interstitial test checks, so
		// only the free-coin button is exercised.
		GameModel.instance.serverVars.bossDeathAdsChance = 0;
		KillBosses(9);
		Assert.Null(GameObject.Find("HUD/FreeCoinButton"));
		// Nine kills show no button; the tenth shows it, offering 150 coins.
		KillBosses(1);
		Assert.Equal("150", GameStart.TextAt("HUD/FreeCoinButton/AmountText"));

		// The press plays one video, pays exactly the 150 shown (coins go from 0 to 150) and
		// removes the button.
		GameStart.Press("HUD/FreeCoinButton");
		Assert.Equal(150, GameStart.player.playerInfo.coins);
		Assert.Equal(1, Shown("Flurry video shown"));
		Assert.Null(GameObject.Find("HUD/FreeCoinButton"));
	}

	[Fact]
	public void AnIgnoredFreeRewardMakesTheNextOneWaitLonger()
	{
		GameStart.NewGame();
		GameStart.player.playerInfo.SetLevel(5);
		KillBosses(10);
		// The eleventh kill, with the button left unpressed, removes it and raises the ignore
		// count to 1; from there the button returns only after 19 more kills.
		KillBosses(1);
		Assert.Null(GameObject.Find("HUD/FreeCoinButton"));
		Assert.Equal(1, GameStart.player.playerInfo.inGameFreeRewardIgnoreCount);
		KillBosses(18);
		Assert.Null(GameObject.Find("HUD/FreeCoinButton"));
		KillBosses(1);
		Assert.NotNull(GameObject.Find("HUD/FreeCoinButton"));

		// The fresh game skips SetLevel(5), and no button shows even after 30 kills.
		GameStart.NewGame();
		KillBosses(30);
		Assert.Null(GameObject.Find("HUD/FreeCoinButton"));
	}

	[Fact]
	public void InterstitialsFollowBossDeathsByTheLevelTheChanceAndTheServersFlag()
	{
		GameStart.NewGame();
		ServerVars serverVars = GameModel.instance.serverVars;
		serverVars.bossDeathAdsChance = 1;
		KillBosses(1);
		Assert.Equal(0, Shown("Chartboost interstitial shown"));

		GameStart.player.playerInfo.SetLevel(5);
		KillBosses(1);
		Assert.Equal(1, Shown("Chartboost interstitial shown"));
		// The kill with the flag off and the kill with a zero chance together add no interstitial,
		// since the total is still 1 afterwards.
		serverVars.canShowBossDeathVideo = false;
		KillBosses(1);
		serverVars.canShowBossDeathVideo = true;
		serverVars.bossDeathAdsChance = 0;
		KillBosses(1);
		Assert.Equal(1, Shown("Chartboost interstitial shown"));
	}

	[Fact]
	public void ARewardTaskOpensItsLinkAndTheServersRewardIsPaidOnce()
	{
		GameStart.NewGame();
		Assert.Equal(2, AdsModel.instance.dailyInstantBattleCount);
		Assert.Equal(3, AdsModel.instance.dailyCheckOutGamesCount);

		AdsModel.instance.ShowEvtaZoAds(EvtaZoRewardType.LikeFacebook);
		Assert.Equal("Like our page for a reward?", GameStart.TextAt("AlertPanel(Clone)/Description"));
		GameStart.Press("AlertPanel(Clone)/YesButton");
		// The yes press both opens the page link and pays the 5 diamonds, with no frame run in
		// between.
		Assert.Equal(GHConst.URL_FACEBOOK_PAGE, Application.openedURLs.Last());
		Assert.Equal(5, GameStart.player.playerInfo.diamonds);
		Assert.Equal("You got 0 coins and 5 diamonds", GameStart.TextAt("AlertPanel(Clone)/Description"));
		GameStart.Press("AlertPanel(Clone)/YesButton");

		// A second claim of the same reward still shows the alert, but its yes press gives the
		// refusal text and leaves diamonds at 5.
		AdsModel.instance.ShowEvtaZoAds(EvtaZoRewardType.LikeFacebook);
		GameStart.Press("AlertPanel(Clone)/YesButton");
		Assert.Equal("This reward was already claimed", GameStart.TextAt("AlertPanel(Clone)/Description"));
		Assert.Equal(5, GameStart.player.playerInfo.diamonds);
	}

	[Fact]
	public void RatingIsOfferedThreeTimesAtMostOverRestarts()
	{
		GameStart.NewGame();
		// Rewarding the rating GHConst.MAX_RATE_GAME_COUNT times uses up the offer; after the
		// restart the offer adds no PanelScript to the count taken just before it.
		for (int i = 0; i < GHConst.MAX_RATE_GAME_COUNT; i++)
			AdsModel.instance.RewardPlayer(EvtaZoRewardType.RateGame, 0, 0);
		GameStart.Restart();
		int panels = Object.FindObjectsOfType<PanelScript>().Length;
		AdsModel.instance.ShowEvtaZoAds(EvtaZoRewardType.RateGame);
		Assert.Equal(panels, Object.FindObjectsOfType<PanelScript>().Length);
	}
}
