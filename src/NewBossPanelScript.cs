using UnityEngine;
using System.Collections.Generic;
using DarkTonic.MasterAudio;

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
		nextBossIndex = BossPersistentStats.currentBossPurchasedIndex + 1;

		FigureOutPrices();
		DisplayPrices();

		title.Text = Localization.Localize("NEW_BOSS_PANEL_TITLE");


		// An exception where this boss gets a different description in Korean
	    if(nextBossIndex == 11 && LocalizationManager.instance.language == Language.KO)
		{
			description.Text = Localization.Localize("NEW_BOSS_PANEL_DESCRIPTION") + "\n" + Localization.Localize("SOLDIER_BOSS_DESCRIPTION");
		}
		else
		{
			description.Text = Localization.Localize("NEW_BOSS_PANEL_DESCRIPTION") + "\n" + Localization.Localize(((BossID)nextBossIndex).ToString() + "_DESCRIPTION");
		}

		SoundsBossHero.instance.PlayBossInMarket((BossID)nextBossIndex);

		// Affordability is checked once at Start. Later balance changes do not re-enable the
		// buttons.
		coinBuyButton.enabled = Fortune.coinCount < coinCost ? false : true;
		diamondBuyButton.enabled = Fortune.diamondCount < diamondCost ? false : true;

		LocalizationManager.instance.OnLanguageChanged += UpdateLanguage;

		coinPrice.ScaleFont();
	}
	
	void OnDestroy()
	{
		LocalizationManager.instance.OnLanguageChanged -= UpdateLanguage;
	}
	
	/// <summary>
	/// Start from the defaults and let the price table override each currency. If either key is
	/// missing, the diamond price is recomputed from BossManager.
	/// </summary>
	void FigureOutPrices()
	{
		// default values
		coinCost = GameConstants.BOSS_PURCHASE_FIXED_COST_COIN_DEFAULT;
		diamondCost = GameConstants.BOSS_PURCHASE_FIXED_COST_DIAMOND_DEFAULT;

		bool hasDefaultPriceList = false;

		int facebookConnectGivenDiamonds = 0;

		// The connect bonus is taken off the table diamond price while it has not been given. A
		// table price of 50 with a bonus of 10 shows 40.
		if(Facebook.instance.isConnected && !FacebookConnect.instance.hasConnectBonusEverBeenGiven)
		{
			facebookConnectGivenDiamonds = GameConstants.FACEBOOK_CONNECT_DIAMONDS;
		}

		if(GameConstants.pricePointsTable.ContainsKey("BUY_BOSS_" + nextBossIndex + "_COIN"))
		{
			coinCost = GameConstants.pricePointsTable["BUY_BOSS_" + nextBossIndex + "_COIN"];
		}
		else
		{
			hasDefaultPriceList = true;
		}
		
		if(GameConstants.pricePointsTable.ContainsKey("BUY_BOSS_" + nextBossIndex + "_DIAMOND"))
		{
			diamondCost = GameConstants.pricePointsTable["BUY_BOSS_" + nextBossIndex + "_DIAMOND"] - facebookConnectGivenDiamonds;
		}
		else
		{
			hasDefaultPriceList = true;
		}

		if(hasDefaultPriceList)
		{
			List<BossID> bossList = BossManager.instance.GetAllUnlockableBoss(HUD.instance.hero);
			
			for(int i = 0; i < bossList.Count; i++)
			{
				BossID BID = bossList[i];
				if(BID == (BossID)nextBossIndex)
				{
					float totalPVA = BossManager.instance.GetBossPVACost(HUD.instance.hero, BID);
					
					diamondCost = BossManager.instance.GetBossDiamondCost(HUD.instance.hero, BID, totalPVA);
					break;
				}
			}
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
			MasterAudio.PlaySoundAndForget("snd_cancel_blank_region");
		}
		else
		{
			SoundsButton.instance.ButtonClick();	
		}

		SoundsBossHero.instance.StopBossInMarket((BossID)nextBossIndex);

		Destroy(gameObject);
	}
	
	void CoinBuyBossHandler(tk2dButton iButton)
	{
		SoundsButton.instance.ButtonClick();	

		// Funds are checked again at click time, since the balance may have changed since Start.
		if(Fortune.coinCount >= coinCost)
		{
			Fortune.AddDollar(-coinCost);
			
			// Destroy takes effect at the end of the frame, so the index assignment below still
			// runs.
			Destroy(gameObject);

			BossPersistentStats.currentBossPurchasedIndex = nextBossIndex;					
		}
	}

	void DiamondBuyBossHandler(tk2dButton iButton)
	{
		if(Fortune.diamondCount >= diamondCost)
		{
			if(FortuneIAP.instance.isInventorySetup)
			{
				BillingManager.instance.PurchaseBossWithDiamonds(nextBossIndex, delegate(Store iStore, string iTransactionId, string iPurchaseDescription)
				{
					SoundsButton.instance.ButtonClick();	
				},
				delegate(string iErrorMessage)
				{
					
				});
			}
		}
		else
		{
			// Not enough diamonds opens the purchase screen, pauses the game and disables both buy
			// buttons.
			GameObject purchaseGO = (GameObject)Instantiate(Resources.Load("GamePurchases"));
			purchaseGO.name = "GamePurchases";
			
			vp_Utility.LockCursor = false;
			
			HUDPause.instance.Pause();

			coinBuyButton.enabled = false;
			coinBuyButton.gameObject.GetComponentInChildren<ColorAndAlphaEffect>().canTween = false;
			diamondBuyButton.enabled = false;
			diamondBuyButton.gameObject.GetComponentInChildren<ColorAndAlphaEffect>().canTween = false;
		}
	}

	void UpdateLanguage(Language iLanguage)
	{
		// Prices are rebuilt on a language change because FormatNumberCash output follows the
		// language.
		FigureOutPrices();
		DisplayPrices();
	}
}
