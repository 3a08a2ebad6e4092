/*
 * One tile in the weapon menu. InitScript binds it to a weapon, fills the icon, name, level,
 * price, skin badge and can-assemble mark, and subscribes to level, skin, part-count and language
 * events. A press reports the weapon through the click delegate and clears the tile's new mark.
 * Level changes refresh the price and play a punch animation. OnDestroy unsubscribes only if
 * InitScript ran, which it checks through info.
 */
using UnityEngine;

public class WeaponMenuItemScript : MonoBehaviour 
{
	public tk2dSprite weaponIcon = null;
	public tk2dSprite weaponLevelIcon = null;
	public SpriteText displayName = null;
	public tk2dSprite upgradeIcon = null;
	public tk2dSprite costIcon = null;
    public tk2dSprite canAssembleIcon = null;
	public SpriteText costLabel = null;
	public SpriteText assembleTimer = null;
	public UIButton clickArea = null;
    public GameObject prefabNewWeaponIcon;
    public GameObject upgradeIconGO;

    public WeaponCustomizationSprite selectedSkinIcon = null;
	private string COIN_ICON = "icon_coin";
	private string UPGRADE_ICON = "icon_upgrade";
    private string UNIQUE_WEAPON_ICON = "icon_unique";
    
	private WeaponID weaponID;
	private WeaponInfo info;

	public delegate void WeaponMenuItemClickedDelegate(WeaponID iWeaponID);
	public WeaponMenuItemClickedDelegate weaponMenuItemClickedDelegate;

    public delegate void UpdateCategoryIconDelegate(WeaponCategory iWeaponCategory);
    /// <summary>
    /// Being static, this one handler serves every tile and receives the category of the weapon
    /// whose level changed.
    /// </summary>
    public static UpdateCategoryIconDelegate updateCategoryIconDelegate;

    private GameObject newWeaponIconGO = null;
    
	
	public void InitScript(WeaponID iWeaponID, 
		WeaponMenuItemClickedDelegate iWeaponMenuItemClickedDelegate) 
	{
		weaponID = iWeaponID;
		weaponMenuItemClickedDelegate = iWeaponMenuItemClickedDelegate;
		info = GameModel.instance.weaponModel.allWeaponInfo[weaponID];
		weaponIcon.SetSprite(weaponID.ToString());
		GameModel.instance.fontModel.SetHUDWeaponIconFont(displayName);
		UpdateLanguage(GameModel.language);
		ShowLevelAndCost();
		// Only a locked weapon that needs parts can show the can-assemble mark. The part passed
		// does not matter, since every part is checked.
		if (info.requiresParts && !info.isUnlocked)
			UpdateAssemblingIcon(info.GetWeaponPart(0));
		else
			canAssembleIcon.gameObject.SetActive(false);
		assembleTimer.Hide(true);
		SetSkinIcon(info.skinID);
		if (info.isWeaponNew)
			ShowNewWeaponIcon();

		// Subscriptions are made here rather than in Start, matching OnDestroy's check on info.
		info.updatedWeaponLevelDelegate += UpdatedWeaponLevelHandler;
		info.updatedWeaponSkinDelegate += HandleSkinChange;
		WeaponPartInfo.weaponPartCountChangedDelegate += UpdatedWeaponPartCountHandler;
		clickArea.AddInputDelegate(WeaponMenuItemHandler);
		GameModel.changedLanguageDelegate += UpdateLanguage;
    }

	/// <summary>
	/// The level icon and the price: the coins of a locked weapon, the upgrade cost, or MAX.
	/// </summary>
	private void ShowLevelAndCost()
	{
		weaponLevelIcon.gameObject.SetActive(info.isUnlocked);
		// The sprite number is the level's value plus one, so value 0 gives "icon_level_1". It is
		// set even while the icon is hidden.
		weaponLevelIcon.SetSprite("icon_level_" + ((int)info.weaponLevel + 1));
		if (!info.isUnlocked)
		{
			HideUpgradeIcon();
			// A locked weapon that needs parts shows the unique icon with no number; any other
			// locked weapon shows its coin price.
			costIcon.SetSprite(info.requiresParts ? UNIQUE_WEAPON_ICON : COIN_ICON);
			costLabel.Text = info.requiresParts ? "" : info.costCoin.ToString();
		}
		else if ((int)info.weaponLevel < GHConst.WEAPON_MAX_LEVEL)
		{
			// An unlocked weapon below WEAPON_MAX_LEVEL shows the upgrade arrow and cost; one at
			// the maximum shows MAX.
			ShowUpgradeIcon();
			ShowUpgradeCost();
		}
		else
			ShowWeaponMaxedIcon();
	}

	private void OnDestroy()
	{
		if (info == null)
			return;
		info.updatedWeaponLevelDelegate -= UpdatedWeaponLevelHandler;
		info.updatedWeaponSkinDelegate -= HandleSkinChange;
		WeaponPartInfo.weaponPartCountChangedDelegate -= UpdatedWeaponPartCountHandler;
		GameModel.changedLanguageDelegate -= UpdateLanguage;
    }
	
	private void SetSkinIcon(SkinID skinID)
	{
		selectedSkinIcon.gameObject.SetActive(skinID != SkinID.None);
		// The skin is applied even for None, when the badge is hidden.
		selectedSkinIcon.SetSkin(skinID);
	}
	
	public void HandleSkinChange(WeaponID iWeaponID, SkinID skinID)
	{
		// Only a change for this tile's weapon updates the badge.
		if (iWeaponID == weaponID)
			SetSkinIcon(skinID);
	}

	private void WeaponMenuItemHandler( ref POINTER_INFO ptr )
	{
		// Only presses count; other pointer events are ignored.
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.PRESS)
			return;
		// InitScript must have supplied this delegate.
		weaponMenuItemClickedDelegate(weaponID);
		if (info.isWeaponNew)
		{
			info.ClearNewWeaponStatus();
			HideNewWeaponIcon();
		}
		// The click area stays off for CLICK_DURATION, so repeat presses in that window are
		// ignored, and a timer turns it back on.
		clickArea.enabled = false;
		Timing.instance.AddTimer(GHConst.CLICK_DURATION, () => clickArea.enabled = true);
	}
	
	private void UpdatedWeaponLevelHandler(WeaponLevel iWeaponLevel)
	{
		ShowLevelAndCost();
		// Reaching Small punches the weapon icon as a purchase; any other level punches the level
		// icon as an upgrade.
		if (iWeaponLevel == WeaponLevel.Small)
			PlayWeaponBoughtAnimation();
		else
			PlayWeaponUpgradedAnimation();
		if (info.isWeaponNew)
			ShowNewWeaponIcon();
		// The can-assemble mark is hidden after any level change.
		canAssembleIcon.gameObject.SetActive(false);
		// The static handler may be unset, so it is checked for null.
		if (updateCategoryIconDelegate != null)
			updateCategoryIconDelegate(info.weaponCategory);
	}
	
	private void UpdatedWeaponPartCountHandler(WeaponPartID iWeaponPartID, int iCount)
	{
		UpdateAssemblingIcon(iWeaponPartID);
	}
	
	#region Weapon Assembling
	
	public void UpdateWeaponMenuIconTimer(string iTimer)
	{
		assembleTimer.Hide(false);
		assembleTimer.Text = iTimer;
	}
	
	// Once a weapon part is done assembled
	public void RemoveTimer()
	{
		assembleTimer.Hide(true);
	}
	
	/// <summary>
	/// The can-assemble mark shows while the locked unique weapon has all its parts.
	/// </summary>
	public void UpdateAssemblingIcon(WeaponPartID iWeaponPartID)
	{
		if (!info.requiresParts)
			return;
		// The result starts true only for a weapon that is locked and not assembling. Each part
		// must then be owned at its needed count: needing 2, 2 and 1 while owning 2, 1 and 1 gives
		// false.
		bool canAssemble = !info.isUnlocked && !info.isAssembling;
		for (int i = 0; i < GHConst.WEAPON_PARTS_PER_WEAPON; i++)
			canAssemble &= GameModel.instance.weaponModel.allWeaponPartInfo[info.GetWeaponPart(i)].count >= info.GetWeaponPartCount(i);
		canAssembleIcon.gameObject.SetActive(canAssemble);
	}
	
	#endregion

	#region Upgrade Icon
	
	public void ShowUpgradeCost()
	{
		costIcon.gameObject.SetActive(true);
		costIcon.SetSprite(COIN_ICON);
		costLabel.Text = info.costUpgrade.ToString();
	}

	public void HideUpgradeCost()
	{
		costIcon.gameObject.SetActive(false);
		costLabel.Text = "";
	}
	
	public void ShowUpgradeIcon()
	{
		upgradeIconGO.SetActive(true);
		upgradeIcon.SetSprite(UPGRADE_ICON);
	}
	
	public void HideUpgradeIcon()
	{
		upgradeIconGO.SetActive(false);
	}

    public void ShowWeaponMaxedIcon()
    {
		HideUpgradeIcon();
		HideUpgradeCost();
		// MAX takes the label that HideUpgradeCost cleared, and the coin icon stays hidden.
		costLabel.Text = Localization.Localize("MAX");
    }
    #endregion

    #region New Weapon Icon
    public void ShowNewWeaponIcon()
    {
		// A tile has at most one new-weapon icon.
		if (newWeaponIconGO != null)
			return;
		newWeaponIconGO = (GameObject)Instantiate(prefabNewWeaponIcon);
		newWeaponIconGO.name = "NewIcon";
		// The icon is placed at the tile's centre and goes with it.
		newWeaponIconGO.transform.parent = transform;
		newWeaponIconGO.transform.localPosition = Vector3.zero;
		StartPulsateNewWeaponIcon();
    }

    public void HideNewWeaponIcon()
    {
		if (newWeaponIconGO == null)
			return;
		Destroy(newWeaponIconGO);
		// Clearing the reference lets ShowNewWeaponIcon create the icon again later.
		newWeaponIconGO = null;
    }
    #endregion

    #region Showing Animations
    public void PlayWeaponBoughtAnimation()
	{
		// Punches the scale by 0.3 in x and y over 0.5 seconds.
		iTween.PunchScale(weaponIcon.gameObject, new Vector3(0.3f, 0.3f, 0f), 0.5f);
	}

    public void PlayWeaponUpgradedAnimation()
	{
		iTween.PunchScale(weaponLevelIcon.gameObject, new Vector3(0.3f, 0.3f, 0f), 0.5f);
	}
    #endregion

	#region Pulsate Animations
    public void StartPulsateNewWeaponIcon()
    {
		// Grows to 1.2 and back every 0.5 seconds, for as long as the icon exists.
		iTween.ScaleTo(newWeaponIconGO, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1f), "time", 0.5f, "looptype", iTween.LoopType.pingPong));
    }
    #endregion

    /* 
     * It's called every time when Language is changed
     */
    private void UpdateLanguage(Language iLanguage)
    {
		displayName.Text = info.displayNameText;
    }
}
