/*
 * Panel for customizing one boss profile. It has tk2dButton fields for buy, voice and close, a
 * name InputField with its display text, buy and cost texts beside a diamond-or-coin icon, a
 * custom boss icon, and a locked tag with its own text. ShowBuyButton is told whether the cost is
 * in coins and how much it is. When destroyed, the panel removes its UpdateLanguage handler from
 * the game's language delegate.
 */
using UnityEngine;

public class BossCustomizationMenuScript : MonoBehaviour {
	public tk2dButton buyButton;
	public tk2dButton voiceButton;
	public tk2dButton closeButton;

	public tk2dSprite buyIcon;
	public SpriteText buyText, costText;
	public CustomBossIconScript bossIcon;
	public InputField inputField;
	public SpriteText nameText;

	public GameObject lockedTag;
	public SpriteText lockedText;

	public EnumBossCustomizationCategory[] categoryButtons;
	public Transform itemList;

	bool playingAnim;

	// stores local prefs info, instead of reading EVERY time
	BossCustomizationProfile currentBCP;

	SpriteText voiceText;
	BossVoiceID currentVoice;

	string DIAMOND_ICON;
	string COIN_ICON;

	GameModel gm;

	HUD hud;

	// the look being tried on, and the item picked last
	BossCustomizationProfile previewBCP;
	BossCustomizationInfo pickedInfo;
	BossCustomizationCategory pickedCategory;
	int pickedID;

	// Use this for initialization
	void Start () {
		buyButton.OnClick += BuyButtonHandler;
		voiceButton.OnClick += VoiceButtonHandler;
		closeButton.OnClick += CloseButtonHandler;
		inputField.inputFieldOnDoneDelegate = DoneNameChange;
		foreach (EnumBossCustomizationCategory categoryButton in categoryButtons)
			categoryButton.GetComponent<tk2dButton>().OnClick += CategoryButtonHandler;
		GameModel.changedLanguageDelegate += UpdateLanguage;
		PlayerInfo.updateXPDelegate += UnlockByXP;
		UpdateLanguage(GameModel.language);
	}

	/// <summary>
	/// When the player's level unlocks the item picked in the open menu, it is as if its tile were
	/// pressed again: its locked tag goes, and a free one is worn.
	/// </summary>
	void UnlockByXP(float iXP, string iOldRank, bool iHasLeveledUp, bool iHasNewRank) {
		if (gameObject.activeInHierarchy && pickedInfo != null && pickedInfo.isUnlocked)
			ItemClickedHandler(pickedCategory, pickedID);
	}

	#region Init When Open
	/// <summary>
	/// Inits the when open.
	/// </summary>
	/// <param name="iBCP">The i BCP.</param>
	public void InitWhenOpen(BossCustomizationProfile iBCP) {
		gm = GameModel.instance;
		hud = HUD.instance;
		DIAMOND_ICON = "icon_diamond";
		COIN_ICON = "icon_coin";
		voiceText = voiceButton.GetComponentInChildren<SpriteText>();
		currentBCP = iBCP;
		previewBCP = CopyProfile(iBCP);
		pickedInfo = null;
		bossIcon.InitScript(iBCP);
		inputField.SetText(iBCP.bossName);
		nameText.Text = iBCP.bossName;
		currentVoice = iBCP.bossVoiceID;
		voiceText.Text = currentVoice.ToString();
		HideBuyButton();
		lockedTag.SetActive(false);
		SelectCategory(categoryButtons[0].category);
	}

	/// <summary>
	/// Lists the category's items and lights its button.
	/// </summary>
	public void SelectCategory(BossCustomizationCategory iCategory) {
		foreach (Transform item in itemList)
			Destroy(item.gameObject);
		foreach (EnumBossCustomizationCategory categoryButton in categoryButtons)
			categoryButton.TurnButtonTo(categoryButton.category == iCategory);

		int scrollIndex = 0;
		foreach (System.Collections.DictionaryEntry entry in gm.bossModel.GetCustomizationInfo(iCategory)) {
			GameObject itemGO = (GameObject)Instantiate(hud.prefabBossCustomizationMenuItem);
			itemGO.transform.parent = itemList;
			itemGO.name = iCategory + "_" + entry.Key;
			BossCustomizationMenuItemScript item = itemGO.GetComponent<BossCustomizationMenuItemScript>();
			typeof(BossCustomizationMenuItemScript).GetMethod("InitScriptFor" + CategoryMethodName(iCategory)).Invoke(item, new object[] { entry.Key, scrollIndex++, (BossCustomizationMenuItemScript.BossCustomizationMenuItemClickedDelegate)ItemClickedHandler });
		}
	}

	static string CategoryMethodName(BossCustomizationCategory iCategory) {
		if (iCategory == BossCustomizationCategory.BASE)
			return "BodyBase";
		string name = iCategory.ToString();
		return name.Substring(0, 1) + name.Substring(1).ToLower();
	}

	/// <summary>
	/// Shows the item on the portrait and the boss; a bought and unlocked one is the boss's from now
	/// on, else its price (and its lock) shows.
	/// </summary>
	void ItemClickedHandler(BossCustomizationCategory iCategory, int iID) {
		pickedCategory = iCategory;
		pickedID = iID;
		System.Collections.IDictionary infos = gm.bossModel.GetCustomizationInfo(iCategory);
		pickedInfo = (BossCustomizationInfo)infos[System.Enum.ToObject(infos.GetType().GetGenericArguments()[0], iID)];
		ApplyItem(previewBCP, iCategory, iID);
		bossIcon.InitScript(previewBCP);
		BossScript boss = BossScript.GetBossObject();
		if (boss != null)
			boss.LoadCustomization(previewBCP);

		lockedTag.SetActive(!pickedInfo.isUnlocked);
		if (!pickedInfo.isUnlocked) {
			lockedText.Text = Localization.Localize("LOCKED_PANEL_DESCRIPTION").Replace("{0}", pickedInfo.levelToUnlock.ToString());
			PlayLockedAnim();
		}
		if (pickedInfo.isBought && pickedInfo.isUnlocked) {
			HideBuyButton();
			ApplyItem(currentBCP, iCategory, iID);
			gm.saveModel.SetNeedToSaveBossModel();
		}
		else if (pickedInfo.costDiamond > 0)
			ShowBuyButton(false, pickedInfo.costDiamond);
		else
			ShowBuyButton(true, pickedInfo.costCoin);
	}

	static void ApplyItem(BossCustomizationProfile iBCP, BossCustomizationCategory iCategory, int iID) {
		switch (iCategory) {
			case BossCustomizationCategory.VOICE: iBCP.UpdateVoice((BossVoiceID)iID); break;
			case BossCustomizationCategory.BASE: iBCP.UpdateBossBase((BossBaseID)iID); break;
			case BossCustomizationCategory.CLOTHING: iBCP.UpdateClothing((ClothingID)iID); break;
			case BossCustomizationCategory.SHOE: iBCP.UpdateShoes((ShoeID)iID); break;
			case BossCustomizationCategory.HAT: iBCP.UpdateHat((HatID)iID); break;
			case BossCustomizationCategory.BEARD: iBCP.UpdateBeard((BeardID)iID); break;
			case BossCustomizationCategory.EYE: iBCP.UpdateEye((EyeID)iID); break;
			case BossCustomizationCategory.HAIR: iBCP.UpdateHair((HairID)iID); break;
			case BossCustomizationCategory.MOUTH: iBCP.UpdateMouth((MouthID)iID); break;
			case BossCustomizationCategory.NOSE: iBCP.UpdateNose((NoseID)iID); break;
			case BossCustomizationCategory.GLASSES: iBCP.UpdateGlasses((GlassesID)iID); break;
		}
	}

	static BossCustomizationProfile CopyProfile(BossCustomizationProfile iBCP) {
		return new BossCustomizationProfile(iBCP.bossBaseID, iBCP.bossVoiceID, iBCP.clothingID, iBCP.shoeID, iBCP.beardID, iBCP.eyeID,
			iBCP.hairID, iBCP.mouthID, iBCP.noseID, iBCP.hatID, iBCP.glassesID, iBCP.bossName, iBCP.bossIndex);
	}

	void CategoryButtonHandler(tk2dButton iButton) {
		SelectCategory(iButton.GetComponent<EnumBossCustomizationCategory>().category);
	}
	#endregion

	#region Name Changing
	/// <summary>
	/// Dones the name change.
	/// </summary>
	/// <param name="canceled">If set to <c>true</c> canceled.</param>
	public void DoneNameChange(bool canceled) {
		if (canceled)
			return;
		currentBCP.UpdateName(inputField.text);
		previewBCP.UpdateName(inputField.text);
		nameText.Text = currentBCP.bossName;
		gm.saveModel.SetNeedToSaveBossModel();
	}
	#endregion

	#region Button Handlers
	/// <summary>
	/// Voices the button handler.
	/// </summary>
	/// <param name="iButton">The i button.</param>
	void VoiceButtonHandler(tk2dButton iButton) {
		currentVoice = (BossVoiceID)(((int)currentVoice + 1) % GHConst.BOSS_VOICE_COUNT);
		currentBCP.UpdateVoice(currentVoice);
		previewBCP.UpdateVoice(currentVoice);
		voiceText.Text = currentVoice.ToString();
		gm.saveModel.SetNeedToSaveBossModel();
	}

    /// <summary>
    /// Buies the button handler.
    /// </summary>
    /// <param name="iButton">The i button.</param>
    void BuyButtonHandler(tk2dButton iButton) {
		if (pickedInfo == null)
			return;
		if (!pickedInfo.isUnlocked) {
			hud.OpenLockedCustomizationPanel(pickedInfo.levelToUnlock, gm.playerModel.playerInfo.rankInfo.levelUpCostDiamonds * (pickedInfo.levelToUnlock - gm.playerModel.playerInfo.level));
			return;
		}
		if (pickedInfo.isBought)
			return;
		PlayerModel playerModel = gm.playerModel;
		// Short of the price, the funding panel offers what is missing and nothing is bought.
		if (pickedInfo.costDiamond > 0) {
			if (playerModel.playerInfo.diamonds < pickedInfo.costDiamond) {
				IAPModel.instance.ShowFundingPanel(true, pickedInfo.costDiamond - playerModel.playerInfo.diamonds, IAPConvertType.BOSS, pickedCategory + " " + pickedID);
				return;
			}
			playerModel.SpendDiamonds(pickedInfo.costDiamond);
		}
		else {
			if (playerModel.playerInfo.coins < pickedInfo.costCoin) {
				IAPModel.instance.ShowFundingPanel(false, pickedInfo.costCoin - playerModel.playerInfo.coins, IAPConvertType.BOSS, pickedCategory + " " + pickedID);
				return;
			}
			playerModel.SpendCoins(pickedInfo.costCoin);
		}
		gm.bossModel.BuyCustomization(pickedCategory, pickedID);
		ApplyItem(currentBCP, pickedCategory, pickedID);
		HideBuyButton();
		foreach (BossCustomizationMenuItemScript item in itemList.GetComponentsInChildren<BossCustomizationMenuItemScript>())
			if (item.name.StartsWith(pickedCategory + "_") && item.enumIndex == pickedID)
				item.HideTag();
		gm.saveModel.SetNeedToSaveBossModel();
	}

    /// <summary>
    /// Closes the button handler.
    /// </summary>
    /// <param name="iButton">The i button.</param>
    void CloseButtonHandler(tk2dButton iButton) {
		hud.CloseBossCustomizationMenu();
	}
	#endregion

	#region Show and Hide Buttons
	/// <summary>
	/// Shows the buy button.
	/// </summary>
	public void ShowBuyButton(bool iIsCoin, float iCost) {
		buyButton.gameObject.SetActive(true);
		buyIcon.SetSprite(iIsCoin ? COIN_ICON : DIAMOND_ICON);
		costText.Text = iIsCoin ? Localization.FormatNumberCash(iCost) : iCost.ToString();
	}

	/// <summary>
	/// Hides the buy button.
	/// </summary>
	public void HideBuyButton() {
		buyButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// Plaies the loked anim.
	/// </summary>
	public void PlayLockedAnim() {
		iTween.PunchScale(lockedTag, new Vector3(0.2f, 0.2f, 0), 0.5f);
	}
	#endregion

	#region Destructor
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy ()
	{
		// Without this removal, the static delegate would keep calling UpdateLanguage on this
		// destroyed panel. Removing an absent handler does nothing.
		GameModel.changedLanguageDelegate -= UpdateLanguage;
		PlayerInfo.updateXPDelegate -= UnlockByXP;
	}

    void UpdateLanguage(Language iLanguage) {
		buyText.Text = Localization.Localize("BOSS_CUSTOMIZATION_BUY");
	}
	#endregion
}
