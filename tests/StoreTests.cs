/*
 * Tests buying diamonds through the funding panel, reached from the heart button or the locked
 * customization panel: the prices and free offer shown, unpaid and paid purchases, a purchase
 * interrupted offline that is checked and paid once at the next start, a receipt that fails the
 * check, and closing the panel from its background. Static payment and connection flags, set
 * before a purchase, decide how it turns out.
 */
using Prime31;
using ThePortal;
using UnityEngine;
using Xunit;

public class StoreTests
{
	/// <summary>
	/// Presses the button at the path, fails the test with the path in its message if the press was
	/// not taken, then runs a frame.
	/// </summary>
	static void Tap(string iPath)
	{
		Assert.True(GameObject.Find(iPath).GetComponent<UIButton>().Press(), "the button at " + iPath + " took no press");
		Engine.Frame();
	}

	/// <summary>
	/// Pressing the heart button asks to buy a heart, and accepting opens the funding panel for the
	/// missing diamonds.
	/// </summary>
	static void OpenHeartFundingPanel()
	{
		GameStart.Press("HUD/HeartButton");
		GameStart.Press("AlertPanel(Clone)/YesButton");
	}

	[Fact]
	public void APlayerShortOfDiamondsIsOfferedPacksThatTheStoreSellsOnlyWhenPaid()
	{
		GameStart.NewGame();
		PlayerInfo player = GameStart.player.playerInfo;
		Assert.True(IAPModel.instance.iAPModelInitialized);

		OpenHeartFundingPanel();
		Assert.Equal("You need 35 more diamonds", GameStart.TextAt("FundingPanel(Clone)/Description"));
		Assert.Equal("$4.99", GameStart.TextAt("FundingPanel(Clone)/Cheapest/Price"));
		Assert.Equal("54", GameStart.TextAt("FundingPanel(Clone)/Cheapest/Reward"));
		Assert.Equal("$9.99", GameStart.TextAt("FundingPanel(Clone)/Value/Price"));
		Assert.Equal("Watch a video for 25 free", GameStart.TextAt("FundingPanel(Clone)/Free/Description"));
		Assert.Null(GameObject.Find("FundingPanel(Clone)/Cheapest/CoinIcon"));

		// With no payment set the purchase fails and no diamonds are added.
		Tap("FundingPanel(Clone)/Cheapest");
		Assert.Equal("The purchase was not completed, nothing was paid", GameStart.TextAt("FundingPanel(Clone)/Description"));
		Assert.Equal(0, player.diamonds);
		Tap("FundingPanel(Clone)/CloseButton");
		Assert.Null(GameObject.Find("FundingPanel(Clone)"));

		OpenHeartFundingPanel();
		Tap("FundingPanel(Clone)/Free");
		// The free video pays 25 diamonds and closes the panel.
		Assert.Equal(25, player.diamonds);
		Assert.Null(GameObject.Find("FundingPanel(Clone)"));

		StoreKitBinding.paid = true;
		OpenHeartFundingPanel();
		Tap("FundingPanel(Clone)/Value");
		// The paid Value pack adds 25 diamonds to the 25 from the video, counts one purchase and
		// leaves no backup identifier.
		Assert.Equal(25 + 25, player.diamonds);
		Assert.Equal(1, player.totalIAPBought);
		Assert.Null(player.backupIAPProductIdentifier);
		Assert.Null(GameObject.Find("FundingPanel(Clone)"));
	}

	[Fact]
	public void AnInterruptedPurchaseIsVerifiedAndPaidOnceAtTheNextStart()
	{
		GameStart.NewGame();
		StoreKitBinding.paid = true;
		ConnectionManager.online = false;
		OpenHeartFundingPanel();
		// Paid but offline: the pack's identifier is kept as a backup, the next online start pays
		// 54 and clears it, and a second restart pays nothing more.
		Tap("FundingPanel(Clone)/Cheapest");
		Assert.Equal(0, GameStart.player.playerInfo.diamonds);
		Assert.Equal("DIAMOND54", GameStart.player.playerInfo.backupIAPProductIdentifier);
		Assert.Equal("The purchase is checked again at the next start", GameStart.TextAt("FundingPanel(Clone)/Description"));

		ConnectionManager.online = true;
		GameStart.Restart();
		Assert.Equal(54, GameStart.player.playerInfo.diamonds);
		Assert.Null(GameStart.player.playerInfo.backupIAPProductIdentifier);
		GameStart.Restart();
		Assert.Equal(54, GameStart.player.playerInfo.diamonds);
	}

	[Fact]
	public void AReceiptTheStoreDidNotIssueMarksThePlayerAndPaysNothing()
	{
		GameStart.NewGame();
		PlayerInfo player = GameStart.player.playerInfo;
		// A backup whose receipt fails the check marks the player with the IAPHacker type, pays
		// nothing and clears the backup.
		player.backupIAPProductIdentifier = "DIAMOND54";
		player.backupIAPBase64EncodedTransactionReceipt = "forged";
		IAPModel.instance.VerifyBackupIAP();
		Assert.Equal(0, player.diamonds);
		Assert.Equal(HackerType.IAPHacker, player.hackerType);
		Assert.Null(player.backupIAPProductIdentifier);
	}

	[Fact]
	public void BuyingLevelsWithTooFewDiamondsOpensTheFundingPanelWhichTheBackgroundCloses()
	{
		GameStart.NewGame();
		// With no diamonds, the faster button reports 20 missing and offers a $1.99 pack; tapping
		// the background closes the panel and leaves the level at 1.
		HUD.instance.OpenLockedCustomizationPanel(3, 20);
		Engine.Frame();
		GameStart.Press("LockedCustomizationPanel(Clone)/FasterButton");
		Assert.Equal("You need 20 more diamonds", GameStart.TextAt("FundingPanel(Clone)/Description"));
		Assert.Equal("$1.99", GameStart.TextAt("FundingPanel(Clone)/Cheapest/Price"));
		Tap("FundingPanel(Clone)/Background");
		Assert.Null(GameObject.Find("FundingPanel(Clone)"));
		Assert.Equal(1, GameStart.player.playerInfo.level);
	}
}
