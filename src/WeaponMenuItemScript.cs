using UnityEngine;
using Prime31;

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

	/// <summary>
	/// Per-instance callback; it stays null until InitScript or a caller assigns it.
	/// </summary>
	public delegate void WeaponMenuItemClickedDelegate(WeaponID iWeaponID);
	public WeaponMenuItemClickedDelegate weaponMenuItemClickedDelegate;

    public delegate void UpdateCategoryIconDelegate(WeaponCategory iWeaponCategory);
    /// <summary>
    /// Static, so all menu items share one delegate; a handler added with += stays until it is
    /// removed with -=, even after that item is destroyed.
    /// </summary>
    public static UpdateCategoryIconDelegate updateCategoryIconDelegate;

    private GameObject newWeaponIconGO = null;
    
	
	/// <summary>
	/// Takes both the weapon and the click callback at once, so a new item is set up in one call.
	/// </summary>
	public void InitScript(WeaponID iWeaponID, 
		WeaponMenuItemClickedDelegate iWeaponMenuItemClickedDelegate) 
	{
		
    }

	/// <summary>
	/// Unity calls this when the item is destroyed.
	/// </summary>
	private void OnDestroy()
	{
		
    }
	
	private void SetSkinIcon(SkinID skinID)
	{
		
	}
	
	/// <summary>
	/// Takes the WeaponID as well as the skin, so every item can receive the same call.
	/// </summary>
	public void HandleSkinChange(WeaponID iWeaponID, SkinID skinID)
	{
	
	}

	/// <summary>
	/// The POINTER_INFO is passed by ref, as the EZ GUI input delegate signature requires.
	/// </summary>
	private void WeaponMenuItemHandler( ref POINTER_INFO ptr )
	{
		
	}
	
	private void UpdatedWeaponLevelHandler(WeaponLevel iWeaponLevel)
	{
		
	}
	
	private void UpdatedWeaponPartCountHandler(WeaponPartID iWeaponPartID)
	{
		
	}
	
	#region Weapon Assembling
	
	/// <summary>
	/// Gets the timer text already formatted as a string.
	/// </summary>
	public void UpdateWeaponMenuIconTimer(string iTimer)
	{
		
	}
	
	// Once a weapon part is done assembled
	public void RemoveTimer()
	{
		
	}
	
	public void UpdateAssemblingIcon(WeaponPartID iWeaponPartID)
	{
		
	}
	
	#endregion

	#region Upgrade Icon
	
	public void ShowUpgradeCost()
	{
		
	}

	public void HideUpgradeCost()
	{
		
	}
	
	public void ShowUpgradeIcon()
	{
		
	}
	
	public void HideUpgradeIcon()
	{
		
	}

    public void ShowWeaponMaxedIcon()
    {
    }
    #endregion

    #region New Weapon Icon
    public void ShowNewWeaponIcon()
    {
    }

    public void HideNewWeaponIcon()
    {
    }
    #endregion

    #region Showing Animations
    public void PlayWeaponBoughtAnimation()
	{
		
	}

    public void PlayWeaponUpgradedAnimation()
	{
		
	}
    #endregion

	#region Pulsate Animations
    public void StartPulsateNewWeaponIcon()
    {
		
    }
    #endregion

    /* 
     * It's called every time when Language is changed
     */
    private void UpdateLanguage(Language iLanguage)
    {
       
    }
}
