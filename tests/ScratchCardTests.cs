/*
 * Drives the scratch-card screen through the HUD as a player would: opening it, taking a free,
 * stored or bought card, scratching its pads with simulated touches and collecting the prize. Each
 * test starts a new game and sets the player's card counters and next-free-card time directly, so
 * the screen opens in a known state. OpenScratchScreen and ShownCard are the shared way into the
 * screen, and Scratch stands in for a finger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScratchCardTests
{
	/// <summary>
	/// Name of the instantiated screen object; every path on the screen below is built from it.
	/// </summary>
	const string SCREEN = "ScratchCardScreen(Clone)";

	/// <summary>
	/// Presses the HUD button and lets one frame run so the screen can appear, then looks it up by
	/// name and returns its controller script.
	/// </summary>
	static ScratchCardControllerPanelScript OpenScratchScreen()
	{
		GameStart.Press("HUD/ScratchCardButton");
		Engine.Frame();
		return GameObject.Find(SCREEN).GetComponent<ScratchCardControllerPanelScript>();
	}

	/// <summary>
	/// Single throws when no card or more than one card is active, so this lookup also asserts that
	/// exactly one card is showing.
	/// </summary>
	static ScratchCardPanelScript ShownCard(ScratchCardControllerPanelScript iScreen)
	{
		return iScreen.scratchCards.Single(c => c.gameObject.activeInHierarchy);
	}

	/// <summary>
	/// A finger drawn over the whole pad at once.
	/// </summary>
	static void Scratch(ScratcherScript iPad)
	{
		Camera camera = iPad.viewCamera;
		List<Touch> touches = new List<Touch>();
		// Lays a grid of touches 4 units apart, from -38 to 38 on both axes around the pad's
		// centre, converted to screen points through the pad's own camera: (38 - -38) / 4 + 1 = 20
		// points per axis, 400 touches in all.
		for (float x = -38; x <= 38; x += 4)
			for (float y = -38; y <= 38; y += 4)
				touches.Add(new Touch { phase = TouchPhase.Moved, position = camera.WorldToScreenPoint(iPad.transform.position + new Vector3(x, y, 0)) });
		// All touches arrive as Moved in a single frame; then the touches are cleared and a second
		// frame runs with none.
		Input.SetTouches(touches.ToArray());
		Engine.Frame();
		Input.SetTouches();
		Engine.Frame();
	}

	[Fact]
	public void TheFreeCardWaitsForItsTimeWhileTheTimerCountsDown()
	{
		GameStart.NewGame();
		PlayerInfo player = GameStart.player.playerInfo;
		// Two minutes ahead, so the timer read just after opening starts with 00:01:5.
		player.scratchCardNextCardTime = DateTime.UtcNow.AddMinutes(2);
		OpenScratchScreen();
		string timer = GameStart.TextAt(SCREEN + "/TimerText");
		Assert.StartsWith("00:01:5", timer);
		Assert.Equal("5", GameStart.TextAt(SCREEN + "/BuyScratchButton/Text"));

		// while the time is ahead, the buy button sells a card for diamonds, and there are none
		DateTime nextFreeCard = player.scratchCardNextCardTime;
		GameStart.Press(SCREEN + "/BuyScratchButton");
		Engine.Step(2f);
		Assert.Equal(nextFreeCard, player.scratchCardNextCardTime);
		Assert.DoesNotContain(GameObject.Find(SCREEN).GetComponent<ScratchCardControllerPanelScript>().scratchCards, c => c.gameObject.activeInHierarchy);

		// Moving the time one second into the past turns the button label into FREE after one
		// frame.
		player.scratchCardNextCardTime = DateTime.UtcNow.AddSeconds(-1);
		Engine.Frame();
		Assert.Equal("FREE", GameStart.TextAt(SCREEN + "/BuyScratchButton/Text"));
		GameStart.Press(SCREEN + "/BuyScratchButton");
		Engine.Step(1.5f);
		// The check allows one minute less than newCardMinutes, so it holds whatever time passed
		// between taking the card and this line.
		Assert.True(player.scratchCardNextCardTime > DateTime.UtcNow.AddMinutes(GameModel.instance.serverVars.newCardMinutes - 1));
		Assert.NotNull(ShownCard(GameObject.Find(SCREEN).GetComponent<ScratchCardControllerPanelScript>()));
	}

	[Fact]
	public void AStoredOrBoughtCardSlidesInWithItsPrizesLaidOut()
	{
		GameStart.NewGame();
		PlayerInfo player = GameStart.player.playerInfo;
		// The free card is ten minutes away, so the press below uses up the one stored card.
		player.scratchCardNextCardTime = DateTime.UtcNow.AddMinutes(10);
		player.scratchCardLeft = 1;
		ScratchCardControllerPanelScript screen = OpenScratchScreen();

		// Fixed seed so the card's prize layout repeats from run to run, which the checks on the
		// second prize below rely on.
		UnityEngine.Random.seed = 0;
		GameStart.Press(SCREEN + "/BuyScratchButton");
		Engine.Frame();
		Assert.Equal(0, player.scratchCardLeft);
		ScratchCardPanelScript card = ShownCard(screen);
		Reward[] table = ScratchCardDatabase.GetNewCard(0);
		ScratchPrizeRowScript grandRow = card.prizeRows[0];
		Assert.Equal(0, grandRow.prizeIndex);
		// The grand row's amount must equal the count of the same reward in the table for index 0,
		// and some pad must show that reward's sprite name with a trailing underscore and that
		// amount.
		Assert.Equal(table.First(r => r.rewardID == grandRow.rewardID).count, grandRow.rewardAmount);
		Assert.Contains(card.scratchPads, p => p.prizeSprite.spriteName == grandRow.rewardID + "_" && p.prizeAmount.Text == grandRow.rewardAmount.ToString());

		// each prize shows its reward's frame of the prize atlas (with this seed the second prize is
		// another reward), and the atlas itself is left whole for its other sprites
		Rect frame = ScratchCardDatabase.spriteStates[grandRow.rewardID + "_"].frameInfo.uvs;
		Vector2 atlas = card.grandPrizeSprite.CurrentSprite.texelSize;
		// The expected offset is the frame's UV corner divided by the atlas texel size, one
		// component at a time.
		Assert.Equal(new Vector2(frame.x / atlas.x, frame.y / atlas.y), card.grandPrizeSprite.renderer.material.mainTextureOffset);
		Assert.NotEqual(card.grandPrizeSprite.renderer.material.mainTextureOffset, card.secondPrizeSprite.renderer.material.mainTextureOffset);
		Assert.Equal(Vector2.one, card.grandPrizeSprite.CurrentSprite.material.mainTextureScale);

		// too few diamonds buy no card; enough buy one to keep, which the next press brings
		GameStart.player.AddDiamonds(3, IncomeType.IAP);
		GameStart.Press(SCREEN + "/BuyScratchButton");
		// 3 diamonds are below scratchCardCosts[0], which defaults to 5, so nothing is spent and
		// no card is stored.
		Assert.Equal(3, player.diamonds);
		Assert.Equal(0, player.scratchCardLeft);
		GameStart.player.AddDiamonds(10, IncomeType.IAP);
		GameStart.Press(SCREEN + "/BuyScratchButton");
		// With 13 diamonds one card is bought: 13 - 5 leaves 8, and the card is stored rather than
		// shown.
		Assert.Equal(13 - GameModel.instance.serverVars.scratchCardCosts[0], player.diamonds);
		Assert.Equal(1, player.scratchCardLeft);
	}

	[Fact]
	public void ScratchingThreePadsPaysThePrizeUnderTheLastAndSavesTheCounters()
	{
		GameStart.NewGame();
		PlayerInfo player = GameStart.player.playerInfo;
		player.scratchCardLeft = 1;
		ScratchCardControllerPanelScript screen = OpenScratchScreen();
		GameStart.Press(SCREEN + "/BuyScratchButton");
		Engine.Frame();
		ScratchCardPanelScript card = ShownCard(screen);

		ScratcherScript first = card.scratchPads[0];
		// The first pad's cover texture; its pixels are inspected after the scratch.
		Texture2D cover = first.prizeSprite.CurrentSprite.material.mainTexture as Texture2D;
		Scratch(first);
		// More than half of the cover's pixels must have alpha zero after the grid of touches.
		Assert.True(cover.GetPixels().Count(c => c.a == 0) > cover.GetPixels().Length / 2);
		Assert.Equal(1, card.fullyScratchedPads);
		Scratch(card.scratchPads[1]);
		ScratcherScript last = card.scratchPads[2];
		// The prize is read before the last scratch: the sprite name without its trailing
		// underscores and the amount label parsed as a number.
		string won = last.prizeSprite.spriteName.TrimEnd('_');
		int amount = int.Parse(last.prizeAmount.Text);
		Scratch(last);
		Assert.Equal(3, card.fullyScratchedPads);

		// After 3.5 seconds the prize is paid and the card hidden; the paid value is picked from
		// coins, diamonds or revives, and from XP for any other prize name.
		Engine.Step(3.5f);
		float paid = won == "COINS" ? player.coins : won == "DIAMONDS" ? player.diamonds : won == "HEARTS" ? player.revives : player.xp;
		Assert.Equal(amount, paid);
		Assert.False(card.gameObject.activeInHierarchy);
		Assert.Equal(1, player.scratchCardDoneCount);

		// The counters are read from the player info loaded by the restart, so they show what was
		// saved.
		GameStart.Restart();
		player = GameStart.player.playerInfo;
		Assert.Equal(1, player.scratchCardDoneCount);
		Assert.Equal(1, player.scratchCardCurrentCurrency);
	}

	[Fact]
	public void TheTicketButtonCountsPressesAndAHoldAsksToBuyATicket()
	{
		GameStart.NewGame();
		PlayerInfo player = GameStart.player.playerInfo;
		player.scratchCardNextCardTime = DateTime.UtcNow.AddMinutes(10);
		OpenScratchScreen();
		// The first press sets ftuxSkipBuyCard and four more presses clear it.
		GameStart.Press(SCREEN + "/BuyTicketButton");
		Assert.True(player.ftuxSkipBuyCard);
		for (int i = 0; i < 4; i++)
			GameStart.Press(SCREEN + "/BuyTicketButton");
		Assert.False(player.ftuxSkipBuyCard);

		GameStart.player.AddDiamonds(10, IncomeType.IAP);
		tk2dButton ticket = GameObject.Find(SCREEN + "/BuyTicketButton").GetComponent<tk2dButton>();
		// Holding the button 1.2 seconds before release opens the buy prompt priced at 5 diamonds.
		ticket.Down();
		Engine.Step(1.2f);
		ticket.Up();
		Assert.Equal("Buy an extra scratch card?\nCost: 5 diamonds", GameStart.TextAt("AlertPanel(Clone)/Description"));
		// Declining closes the alert and keeps all 10 diamonds; accepting below spends 5 of them
		// and stores one card.
		GameStart.Press("AlertPanel(Clone)/NoButton");
		Assert.Null(GameObject.Find("AlertPanel(Clone)"));
		Assert.Equal(10, player.diamonds);

		ticket.Down();
		Engine.Step(1.2f);
		ticket.Up();
		GameStart.Press("AlertPanel(Clone)/YesButton");
		Assert.Equal(5, player.diamonds);
		Assert.Equal(1, player.scratchCardLeft);
	}

	[Fact]
	public void TheCloseButtonLeavesTheScratchScreenForTheMenu()
	{
		GameStart.NewGame();
		OpenScratchScreen();
		// Opening the screen marks it open on the main menu; closing it removes the screen and
		// brings back the menu button.
		Assert.True(HUD.instance.mainMenu.hasOpenScratchCardPanel);
		GameStart.Press(SCREEN + "/CloseButton");
		Assert.Null(GameObject.Find(SCREEN));
		Assert.NotNull(GameObject.Find("HUD/OpenMenuButton"));
	}
}
