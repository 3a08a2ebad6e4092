/*
 * One tile in the boss customization list. Each InitScriptFor overload takes a part ID of its own
 * enum type, the tile's scroll position and the click callback. The tile's fields cover a locked
 * state, an unlocked state with a cost tag, a buy button and a new-item icon. On a press it sends
 * the tile's category and enumIndex to the callback, clears its item's new marker, and hides
 * its own new icon. Cost tags switch between diamond and coin sprites, and the tile leaves the
 * language and XP delegates when destroyed.
 */
using UnityEngine;

public class BossCustomizationMenuItemScript : MonoBehaviour
{
    public UIButton clickArea;
    public SpriteText indexText;
    public tk2dSprite customizationBase;
    public tk2dSprite customizationIcon1, customizationIcon2;
    public GameObject lockedGO;
    public tk2dSprite lockedCostIcon;
    public SpriteText lockedCost, lockedLevel, lockedLabel;
    public GameObject buyButtonGO;
    public SpriteText buyLabel;
    public GameObject unlockedGO, unlockedTagGO;
    public SpriteText unlockedCost;
    public tk2dSprite unlockedCostIcon;

    /// <summary>
    /// The press handler reads info's category, so info must be non-null before any press is
    /// handled.
    /// </summary>
    BossCustomizationInfo info;

    public int enumIndex { get; private set; } // which index does this badge correspond to
    public int scrollIndex { get; private set; } // use only to position sprite

    // character index for sprite constant
    string DIAMOND_ICON;
    string COIN_ICON;
    string HEAD_BASE, HEAD_HALF_BASE;
    string NONE_BASE;

    /// <summary>
    /// Called with the tile's category and its enumIndex, never with scrollIndex.
    /// </summary>
    public delegate void BossCustomizationMenuItemClickedDelegate(BossCustomizationCategory iCategory, int iID);
	public delegate void UpdateCategoryIconDelegate(WeaponCategory iWeaponCategory);

	public BossCustomizationMenuItemClickedDelegate bossCustomizationMenuItemClickedDelegate;
	/// <summary>
	/// Static, so one handler is shared by every tile. Assigning it from any tile replaces it for
	/// all of them.
	/// </summary>
	public static UpdateCategoryIconDelegate updateCategoryIconDelegate;

	// new icons
	public GameObject newIconPrefab;

	/// <summary>
	/// Checked for null before HideNewIcon, so tiles with no new icon skip the hide.
	/// </summary>
	GameObject newIconGO;

	protected void Start ()
	{
	}

	#region Init Scripts
	/// <summary>
	/// Inits the script for body base.
	/// </summary>
	/// <param name="iBossBase">The i boss base.</param>
	/// <param name="iScrollIndex">The i scroll index.</param>
	/// <param name="iBossCustomizationMenuItemClickedDelegate">The i boss customization menu item clicked delegate.</param>
	public void InitScriptForBodyBase(BossBaseID iBossBase, int iScrollIndex, BossCustomizationMenuItemClickedDelegate iBossCustomizationMenuItemClickedDelegate) {
		InitScript(GameModel.instance.bossModel.allBossBaseInfo[iBossBase], (int)iBossBase, iBossBase.ToString(), iScrollIndex, iBossCustomizationMenuItemClickedDelegate);
	}

	/// <summary>
	/// Inits the script for clothing.
	/// </summary>
	/// <param name="iClothing">The i clothing.</param>
	/// <param name="iScrollIndex">The i scroll index.</param>
	/// <param name="iBossCustomizationMenuItemClickedDelegate">The i boss customization menu item clicked delegate.</param>
	public void InitScriptForClothing(ClothingID iClothing, int iScrollIndex, BossCustomizationMenuItemClickedDelegate iBossCustomizationMenuItemClickedDelegate) {
		InitScript(GameModel.instance.bossModel.allClothingInfo[iClothing], (int)iClothing, iClothing.ToString(), iScrollIndex, iBossCustomizationMenuItemClickedDelegate);
	}

	/// <summary>
	/// Inits the script for shoe.
	/// </summary>
	/// <param name="iShoe">The i shoe.</param>
	/// <param name="iScrollIndex">The i scroll index.</param>
	/// <param name="iBossCustomizationMenuItemClickedDelegate">The i boss customization menu item clicked delegate.</param>
	public void InitScriptForShoe(ShoeID iShoe, int iScrollIndex, BossCustomizationMenuItemClickedDelegate iBossCustomizationMenuItemClickedDelegate) {
		InitScript(GameModel.instance.bossModel.allShoeInfo[iShoe], (int)iShoe, iShoe.ToString(), iScrollIndex, iBossCustomizationMenuItemClickedDelegate);
	}

	/// <summary>
	/// Inits the script for beard.
	/// </summary>
	/// <param name="iBeard">The i beard.</param>
	/// <param name="iScrollIndex">The i scroll index.</param>
	/// <param name="iBossCustomizationMenuItemClickedDelegate">The i boss customization menu item clicked delegate.</param>
	public void InitScriptForBeard(BeardID iBeard, int iScrollIndex, BossCustomizationMenuItemClickedDelegate iBossCustomizationMenuItemClickedDelegate) {
		InitScript(GameModel.instance.bossModel.allBeardInfo[iBeard], (int)iBeard, iBeard.ToString(), iScrollIndex, iBossCustomizationMenuItemClickedDelegate);
	}

	/// <summary>
	/// Inits the script for eye.
	/// </summary>
	/// <param name="iEye">The i eye.</param>
	/// <param name="iScrollIndex">The i scroll index.</param>
	/// <param name="iBossCustomizationMenuItemClickedDelegate">The i boss customization menu item clicked delegate.</param>
	public void InitScriptForEye(EyeID iEye, int iScrollIndex, BossCustomizationMenuItemClickedDelegate iBossCustomizationMenuItemClickedDelegate) {
		InitScript(GameModel.instance.bossModel.allEyeInfo[iEye], (int)iEye, iEye.ToString(), iScrollIndex, iBossCustomizationMenuItemClickedDelegate);
	}

	/// <summary>
	/// Inits the script for glasses.
	/// </summary>
	/// <param name="iGlasses">The i glasses.</param>
	/// <param name="iScrollIndex">The i scroll index.</param>
	/// <param name="iBossCustomizationMenuItemClickedDelegate">The i boss customization menu item clicked delegate.</param>
	public void InitScriptForGlasses(GlassesID iGlasses, int iScrollIndex, BossCustomizationMenuItemClickedDelegate iBossCustomizationMenuItemClickedDelegate) {
		InitScript(GameModel.instance.bossModel.allGlassesInfo[iGlasses], (int)iGlasses, iGlasses.ToString(), iScrollIndex, iBossCustomizationMenuItemClickedDelegate);
	}

	/// <summary>
	/// Inits the script for hair.
	/// </summary>
	/// <param name="iHair">The i hair.</param>
	/// <param name="iScrollIndex">The i scroll index.</param>
	/// <param name="iBossCustomizationMenuItemClickedDelegate">The i boss customization menu item clicked delegate.</param>
	public void InitScriptForHair(HairID iHair, int iScrollIndex, BossCustomizationMenuItemClickedDelegate iBossCustomizationMenuItemClickedDelegate) {
		InitScript(GameModel.instance.bossModel.allHairInfo[iHair], (int)iHair, iHair.ToString(), iScrollIndex, iBossCustomizationMenuItemClickedDelegate);
	}

	/// <summary>
	/// Inits the script for mouth.
	/// </summary>
	/// <param name="iMouth">The i mouth.</param>
	/// <param name="iScrollIndex">The i scroll index.</param>
	/// <param name="iBossCustomizationMenuItemClickedDelegate">The i boss customization menu item clicked delegate.</param>
	public void InitScriptForMouth(MouthID iMouth, int iScrollIndex, BossCustomizationMenuItemClickedDelegate iBossCustomizationMenuItemClickedDelegate) {
		InitScript(GameModel.instance.bossModel.allMouthInfo[iMouth], (int)iMouth, iMouth.ToString(), iScrollIndex, iBossCustomizationMenuItemClickedDelegate);
	}

	/// <summary>
	/// Inits the script for nose.
	/// </summary>
	/// <param name="iNose">The i nose.</param>
	/// <param name="iScrollIndex">The i scroll index.</param>
	/// <param name="iBossCustomizationMenuItemClickedDelegate">The i boss customization menu item clicked delegate.</param>
	public void InitScriptForNose(NoseID iNose, int iScrollIndex, BossCustomizationMenuItemClickedDelegate iBossCustomizationMenuItemClickedDelegate) {
		InitScript(GameModel.instance.bossModel.allNoseInfo[iNose], (int)iNose, iNose.ToString(), iScrollIndex, iBossCustomizationMenuItemClickedDelegate);
	}

	/// <summary>
	/// Inits the script for hat.
	/// </summary>
	/// <param name="iHat">The i hat.</param>
	/// <param name="iScrollIndex">The i scroll index.</param>
	/// <param name="iBossCustomizationMenuItemClickedDelegate">The i boss customization menu item clicked delegate.</param>
	public void InitScriptForHat(HatID iHat, int iScrollIndex, BossCustomizationMenuItemClickedDelegate iBossCustomizationMenuItemClickedDelegate) {
		InitScript(GameModel.instance.bossModel.allHatInfo[iHat], (int)iHat, iHat.ToString(), iScrollIndex, iBossCustomizationMenuItemClickedDelegate);
	}

	const float ITEM_SPACING = 1.2f;

	/// <summary>
	/// Shows one item: its icon, its level while locked, its price until bought, NEW while new; a
	/// press goes to the menu, and the player's levels unlock it.
	/// </summary>
	void InitScript(BossCustomizationInfo iInfo, int iID, string iIDName, int iScrollIndex, BossCustomizationMenuItemClickedDelegate iBossCustomizationMenuItemClickedDelegate) {
		DIAMOND_ICON = "icon_diamond";
		COIN_ICON = "icon_coin";
		info = iInfo;
		enumIndex = iID;
		scrollIndex = iScrollIndex;
		bossCustomizationMenuItemClickedDelegate = iBossCustomizationMenuItemClickedDelegate;
		transform.localPosition = new Vector3(iScrollIndex * ITEM_SPACING, 0, 0);
		LoadCustomizationIcon(info.bossCustomizationCategory, iIDName);
		clickArea.AddInputDelegate(BossCustomizationMenuItemHandler);
		PlayerInfo.updateXPDelegate += UnlockByXP;

		bool isCostDiamonds = info.costDiamond > 0;
		float cost = isCostDiamonds ? info.costDiamond : info.costCoin;
		if (info.isUnlocked) {
			HideLockedIcon();
			SetUpTag(true, info.isBought, isCostDiamonds, cost);
			if (info.isBought)
				HideTag();
		}
		else {
			unlockedGO.SetActive(false);
			lockedLevel.Text = Localization.Localize("LEVEL_UP_PANEL_LEVEL").Replace("{0}", info.levelToUnlock.ToString());
			lockedCost.Text = isCostDiamonds ? cost.ToString() : Localization.FormatNumberCash(cost);
			lockedCostIcon.SetSprite(isCostDiamonds ? DIAMOND_ICON : COIN_ICON);
		}
		if (info.isNew)
			ShowNewIcon();
	}
	#endregion

	/// <summary>
	/// Bosses the customization menu item handler.
	/// </summary>
	/// <param name="ptr">The pointer.</param>
	void BossCustomizationMenuItemHandler (ref POINTER_INFO ptr)
	{
		// Only PRESS events act, and only when a callback is set. The callback runs first (the menu
		// tries the item on the boss and keeps it when it may be worn), then the category marker is
		// cleared, the click area disabled and the new icon hidden.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS) {
			if (bossCustomizationMenuItemClickedDelegate != null) {
				bossCustomizationMenuItemClickedDelegate(info.bossCustomizationCategory, enumIndex);
				info.IsNew(false);
				clickArea.enabled = false; // turn it off so that the menu is not clickable for the next 0.2 seconds
				Timing.instance.AddTimer(0.2f, () => { if (clickArea != null) clickArea.enabled = true; });
				if(newIconGO != null) HideNewIcon();
			}
		}
    }

	/// <summary>
	/// Sets up the tag.
	/// </summary>
	/// <param name="isUnlocked">If set to <c>true</c> is unlocked.</param>
	/// <param name="isBought">If set to <c>true</c> is bought.</param>
	/// <param name="isCostDiamonds">If set to <c>true</c> is cost diamonds.</param>
	/// <param name="cost">Cost.</param>
	void SetUpTag (bool isUnlocked, bool isBought, bool isCostDiamonds, float cost)
	{
		// The colour is reset first, so a tag that was tinted before starts white again.
		unlockedCost.color = Color.white;
		
		if (isCostDiamonds) {
			// Always one decimal with '.' as the separator, whatever the device culture. For
			// example, 5 shows as "5.0" and 7.5 as "7.5".
			unlockedCost.Text = cost.ToString ("F1", System.Globalization.NumberFormatInfo.InvariantInfo);
			unlockedCostIcon.SetSprite (DIAMOND_ICON);
		}
		else {
			// Costs at or above GHConst.MAX_KRYPTO switch to the shortened form, so a cost
			// exactly equal to MAX_KRYPTO counts as large. Both branches use the coin sprite.
			if (cost >= GHConst.MAX_KRYPTO) {
				unlockedCost.Text = Localization.FormatNumberShort (cost);
				unlockedCostIcon.SetSprite(COIN_ICON);
			}
			else {
				unlockedCost.Text = Localization.FormatNumberCash (cost);
				unlockedCostIcon.SetSprite(COIN_ICON);
			}
		}
	}

	/// <summary>
	/// Hides the buy icon.
	/// </summary>
	public void HideBuyIcon()
	{
		// SetActive(false) also hides every child object under buyButtonGO.
		buyButtonGO.SetActive (false);
	}

	/// <summary>
	/// Shows the buy icon.
	/// </summary>
	public void ShowBuyIcon()
	{
		buyButtonGO.SetActive (true);
	}

	/// <summary>
	/// Hides the tag.
	/// </summary>
	public void HideTag()
	{
		unlockedTagGO.SetActive(false);
	}

	/// <summary>
	/// Hides the locked icon.
	/// </summary>
	public void HideLockedIcon()
	{
		// Deactivates the locked GameObject along with any children parented under it.
		lockedGO.SetActive(false);
	}

	/// <summary>
	/// Unlocks the by XP.
	/// </summary>
	/// <param name="iXP">The I XP.</param>
	/// <param name="iOldRank">The i old rank.</param>
	/// <param name="iHasLeveledUp">If set to <c>true</c> i has leveled up.</param>
	/// <param name="iHasNewRank">If set to <c>true</c> i has new rank.</param>
	void UnlockByXP (float iXP, string iOldRank, bool iHasLeveledUp, bool iHasNewRank)
	{
		if (unlockedGO.activeSelf || GameModel.instance.playerModel.playerInfo.level < info.levelToUnlock)
			return;
		info.UnlockCustomization();
		HideLockedIcon();
		unlockedGO.SetActive(true);
		bool isCostDiamonds = info.costDiamond > 0;
		SetUpTag(true, info.isBought, isCostDiamonds, isCostDiamonds ? info.costDiamond : info.costCoin);
		if (info.isBought)
			HideTag();
	}

	/// <summary>
	/// Shows the new icon.
	/// </summary>
	public void ShowNewIcon()
	{
		if (newIconGO == null) {
			newIconGO = (GameObject)Instantiate(newIconPrefab);
			newIconGO.transform.parent = transform;
			newIconGO.transform.localPosition = Vector3.zero;
		}
	}

	/// <summary>
	/// Hides the new icon.
	/// </summary>
	public void HideNewIcon()
	{
		Destroy(newIconGO);
		newIconGO = null;
	}

	/// <summary>
	/// Loads the customization icon.
	/// </summary>
	/// <param name="iBossCustomizationCategory">The i boss customization category.</param>
	/// <param name="iCustomizationIDAsString">The i customization ID as string.</param>
	void LoadCustomizationIcon(BossCustomizationCategory iBossCustomizationCategory, string iCustomizationIDAsString) {
		customizationIcon1.SetSprite(iBossCustomizationCategory.ToString().ToLower() + "_" + iCustomizationIDAsString);
	}

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy ()
	{
		// Removing the handlers stops the static delegates from calling this destroyed tile.
		// Removing a handler that was never added has no effect.
		GameModel.changedLanguageDelegate -= UpdateLanguage;
		PlayerInfo.updateXPDelegate -= UnlockByXP;
	}

    void UpdateLanguage(Language iLanguage)
    {
    }
}
