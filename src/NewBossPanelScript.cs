using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Panel that offers the next boss for coins or diamonds and plays its market sound until closed.
/// </summary>
public class NewBossPanelScript : MonoBehaviour
{
	public tk2dButton closeBuyBossButton;
	public tk2dButton blackBuyBossButton;
	public tk2dButton coinBuyButton;
	public tk2dButton diamondBuyButton;
	
	public SpriteText coinPrice;
	public SpriteText diamondPrice;

	public SpriteText title;
	public SpriteText description;
	
	public SpriteText orText;

	private int nextBossIndex;

	private float coinCost;
	private float diamondCost;
	
	// Use this for initialization
	void Start()
	{
		closeBuyBossButton.OnClick += CloseBuyBossHandler;
		blackBuyBossButton.OnClick += CloseBuyBossHandler;
		coinBuyButton.OnClick += CoinBuyBossHandler;
		diamondBuyButton.OnClick += DiamondBuyBossHandler;
		
		// use data for this panel: get all the info about the boss and display it on the panel
		nextBossIndex = GameModel.instance.bossModel.allUserBossCustomizations.Count;

		FigureOutPrices();
		DisplayPrices();

		title.Text = Localization.Localize("NEW_BOSS_PANEL_TITLE");


		// An exception where this boss gets a different description in Korean
	    if(nextBossIndex == 11 && GameModel.language == Language.KO)
		{
			description.Text = Localization.Localize("NEW_BOSS_PANEL_DESCRIPTION") + "\n" + Localization.Localize("SOLDIER_BOSS_DESCRIPTION");
		}
		else
		{
			description.Text = Localization.Localize("NEW_BOSS_PANEL_DESCRIPTION") + "\n" + Localization.Localize("BOSS_" + nextBossIndex + "_DESCRIPTION");
		}

		SoundManager.PlaySound(SoundEnum.BossInMarket, gameObject, true);

		// Affordability is checked once at Start. Later balance changes do not re-enable the
		// buttons.
		coinBuyButton.enabled = GameModel.instance.playerModel.playerInfo.coins < coinCost ? false : true;
		diamondBuyButton.enabled = GameModel.instance.playerModel.playerInfo.diamonds < diamondCost ? false : true;

		GameModel.changedLanguageDelegate += UpdateLanguage;

		coinPrice.ScaleFont();
	}
	
	void OnDestroy()
	{
		GameModel.changedLanguageDelegate -= UpdateLanguage;
	}
	
	/// <summary>
	/// Start from the defaults and let the price table override each currency.
	/// </summary>
	void FigureOutPrices()
	{
		// default values
		coinCost = GHConst.BOSS_PURCHASE_FIXED_COST_COIN_DEFAULT;
		diamondCost = GHConst.BOSS_PURCHASE_FIXED_COST_DIAMOND_DEFAULT;

		int facebookConnectGivenDiamonds = 0;

		// The connect bonus is taken off the table diamond price while it has not been given. A
		// table price of 50 with a bonus of 10 shows 40.
		if(Facebook.instance.isConnected && !FacebookConnect.instance.hasConnectBonusEverBeenGiven)
		{
			facebookConnectGivenDiamonds = GHConst.FACEBOOK_CONNECT_DIAMONDS;
		}

		if(GHConst.PRICE_POINTS.ContainsKey("BUY_BOSS_" + nextBossIndex + "_COIN"))
		{
			coinCost = GHConst.PRICE_POINTS["BUY_BOSS_" + nextBossIndex + "_COIN"];
		}
		
		if(GHConst.PRICE_POINTS.ContainsKey("BUY_BOSS_" + nextBossIndex + "_DIAMOND"))
		{
			diamondCost = GHConst.PRICE_POINTS["BUY_BOSS_" + nextBossIndex + "_DIAMOND"] - facebookConnectGivenDiamonds;
		}
	}

	void DisplayPrices()
	{
		// hack to fix coin text width
		if(coinPrice.Text.Length > 2)
		{
			coinPrice.Text = Localization.FormatNumberCash(coinCost);
		}
		else
		{
			coinPrice.Text = Localization.FormatNumberCash(coinCost);
		}

		diamondPrice.Text = Localization.FormatNumberCash(diamondCost);
	}
	
	void CloseBuyBossHandler(tk2dButton iButton)
	{
		if(iButton == blackBuyBossButton)
		{
			SoundManager.PlaySound(SoundEnum.CancelBlankRegion, gameObject, true);
		}
		else
		{
			SoundManager.PlaySound(SoundEnum.ButtonClick, gameObject, true);
		}

		SoundManager.StopSound(SoundEnum.BossInMarket);

		Destroy(gameObject);
	}
	
	void CoinBuyBossHandler(tk2dButton iButton)
	{
		SoundManager.PlaySound(SoundEnum.ButtonClick, gameObject, true);

		// Funds are checked again at click time, since the balance may have changed since Start.
		if(GameModel.instance.playerModel.playerInfo.coins >= coinCost)
		{
			GameModel.instance.playerModel.SpendCoins(coinCost);
			SoundManager.StopSound(SoundEnum.BossInMarket);
			
			// Destroy takes effect at the end of the frame, so the new boss below is still added.
			Destroy(gameObject);

			AddBoughtBoss();
		}
	}

	/// <summary>
	/// The bought boss joins the player's bosses, shown on the bosses page; the narrator announces
	/// it and points at the boss menu icon.
	/// </summary>
	void AddBoughtBoss()
	{
		GameModel.instance.bossModel.AddUserBoss();
		HUD.instance.mainMenu.ShowBossesPage();
		HUD.instance.narrator.PlayMessage(NarratorMessageID.BossCollectedAnnouncement);
		HUD.instance.narrator.HighlightNewBossIcon();
	}

	void DiamondBuyBossHandler(tk2dButton iButton)
	{
		PlayerModel playerModel = GameModel.instance.playerModel;
		if(playerModel.playerInfo.diamonds >= diamondCost)
		{
			playerModel.SpendDiamonds(diamondCost);
			StatsModel.instance.IncrementDiamondSpentBossBuy(diamondCost);
			SoundManager.PlaySound(SoundEnum.ButtonClick, gameObject, true);
			AddBoughtBoss();
			SoundManager.StopSound(SoundEnum.BossInMarket);
			Destroy(gameObject);
		}
		else
		{
			// Not enough diamonds opens the funding panel for the diamonds missing and disables both
			// buy buttons.
			IAPModel.instance.ShowFundingPanel(true, diamondCost - playerModel.playerInfo.diamonds, IAPConvertType.BOSS, "boss " + nextBossIndex);
			coinBuyButton.enabled = false;
			diamondBuyButton.enabled = false;
		}
	}

	void UpdateLanguage(Language iLanguage)
	{
		// The title and description are put in the new language, and the prices rebuilt because
		// FormatNumberCash output follows the language.
		title.Text = Localization.Localize("NEW_BOSS_PANEL_TITLE");
		description.Text = Localization.Localize("NEW_BOSS_PANEL_DESCRIPTION") + "\n" + Localization.Localize(nextBossIndex == 11 && iLanguage == Language.KO ? "SOLDIER_BOSS_DESCRIPTION" : "BOSS_" + nextBossIndex + "_DESCRIPTION");
		FigureOutPrices();
		DisplayPrices();
	}
}
