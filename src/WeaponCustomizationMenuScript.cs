using UnityEngine;
using System.Collections.Generic;

public class WeaponCustomizationMenuScript : MonoBehaviour 
{
	public Transform weaponIconTran;					// Where the weapon icon is going to be instantiated
	public GameObject prefabSkinMenuItem;				// Each skin icon in the 
	public GameObject prefabSkinMenuItemNone;
	/// <summary>
	/// skinScrollList, skinCategoryButton and skinCategoryButtonNewIcon are separate arrays, each
	/// sized in the inspector.
	/// </summary>
	public UIScrollList[] skinScrollList;
	public tk2dButton[] skinCategoryButton;
    public GameObject[] skinCategoryButtonNewIcon;
	public tk2dButton applyButton;
	public SpriteText applyButtonText;
	public GameObject currentTabIcon;
	public SpriteText freeText;
	public SpriteText coinText;
	public tk2dSprite coinSprite;
    /// <summary>
    /// Private setter, so other scripts can read the current item icon but cannot change it.
    /// </summary>
    public GameObject currentItemIcon { private set; get; }

	private SkinCategory currentSkinCategory;
	private SkinID currentSkinID;
	private WeaponID weaponIconID;
	private GameObject currentWeaponIcon;					// A copy of the weapon icon that's on the tran
	private WeaponCustomizationIconScript iconScript;		// The script that the weapon icon is depending on 
	
	public GameObject weaponNotEditableGO;		// When the weapon is in an egg
	public SpriteText weaponNotEditableText;	// The text saying that the weapon is in an egg
	

    /// <summary>
    /// Keyed by SkinID, so it holds at most one menu item per skin; adding the same SkinID twice
    /// with Add throws.
    /// </summary>
    private Dictionary<SkinID, SkinMenuItemScript> skinIcons;

	public tk2dButton closeButton;
	
	
	private void Update()
	{

	}

	
    /// <summary>
    /// Runs once, before the first frame update, after Awake on every object.
    /// </summary>
    private void Start()
    {
		
    }

    private void HandleSkinUnlock(SkinID skinID)
    {
		
    }

    private void FillAllScollLists()
    {
		
    }

    private void SkinMenuItemClickedHandler(SkinID iSkinID)
    {
		
    }

    /* 
     * The buttons that switches skin categories
     */
    #region ButtonHandler
    private void SkinCategory1ButtonHandler(tk2dButton iButton)
    {
       
    }

    /// <summary>
    /// Categories 1 to 4 each have their own handler with the tk2dButton callback signature.
    /// </summary>
    private void SkinCategory2ButtonHandler(tk2dButton iButton)
    {
       
    }

    private void SkinCategory3ButtonHandler(tk2dButton iButton)
    {
        
    }

    private void SkinCategory4ButtonHandler(tk2dButton iButton)
    {
        
    }

    /// <summary>
    /// Takes a SkinCategory value, not a button, so code can select a category without a button
    /// click.
    /// </summary>
    private void SelectSkinCategory(SkinCategory iCategory)
    {
        
    }
    #endregion


	/// <summary>
	/// Public and takes a WeaponID, so other scripts can change the shown weapon.
	/// </summary>
	public void SwitchWeaponIconTo(WeaponID iWeaponID)
	{

    }

    /* 
	 * Button's Handle Function
	 */
	private void ApplyButtonHandler(tk2dButton iButton)
	{

    }

    private void DisableApplyButton()
    {
		
    }

    private void EnableApplyButton()
    {
		
    }

    private void EnableApplyButtonWithFreeText()
    {
		
    }

    private void DestroyIcon()
    {
		
    }

	
	/*
	 * Button's Handler Function
	 */
	private void CloseButtonHandler(tk2dButton iButton)
	{
	}

	
    /// <summary>
    /// Unity calls this when the menu object is destroyed.
    /// </summary>
    private void OnDestroy()
    {
		
    }

    /* 
     * It's called every time when Language is changed
     */
    private void UpdateLanguage(Language iLanguage)
    {

    }
}
