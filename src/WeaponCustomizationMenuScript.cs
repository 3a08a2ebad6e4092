/*
 * Menu for choosing a weapon's skin. It builds a scroll list of skin items per category and shows
 * the chosen weapon's icon. Clicking a skin previews it on that icon, and Apply charges coins and
 * saves. SwitchWeaponIconTo sets the weapon being edited and must run before a skin item is
 * clicked, since the preview goes through the icon it creates. Skin unlocks and language changes
 * are followed through GameModel delegates.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponCustomizationMenuScript : MonoBehaviour 
{
	public Transform weaponIconTran;					// Where the weapon icon is going to be instantiated
	public GameObject prefabSkinMenuItem;				// Each skin icon in the 
	public GameObject prefabSkinMenuItemNone;
	/// <summary>
	/// This array, skinCategoryButton and skinCategoryButtonNewIcon all share one index, the
	/// SkinCategory value.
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
    /// This is the icon shown now; it is null after DestroyIcon.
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
    /// There is one entry per SkinID. Dictionary.Add throws if one skin appears in two categories.
    /// </summary>
    private Dictionary<SkinID, SkinMenuItemScript> skinIcons;

	public tk2dButton closeButton;
	
	
	private void Update()
	{

	}

	
    private void Start()
    {
		skinIcons = new Dictionary<SkinID, SkinMenuItemScript>();
		// The four buttons map, in order, to Basic, Pattern, Metal and Special.
		skinCategoryButton[0].OnClick += SkinCategory1ButtonHandler;
		skinCategoryButton[1].OnClick += SkinCategory2ButtonHandler;
		skinCategoryButton[2].OnClick += SkinCategory3ButtonHandler;
		skinCategoryButton[3].OnClick += SkinCategory4ButtonHandler;
		applyButton.OnClick += ApplyButtonHandler;
		closeButton.OnClick += CloseButtonHandler;
		// The lists must be filled first, because SelectSkinCategory and SelectSkinIcon work over
		// the items built here.
		FillAllScrollLists();
		SelectSkinCategory(SkinCategory.Basic);
		// currentSkinID already holds the worn skin if SwitchWeaponIconTo ran before Start. That
		// method checks skinIcons for null for this reason.
		SelectSkinIcon(currentSkinID);
		GameModel.instance.skinModel.skinUnlockedDelegate += HandleSkinUnlock;
		GameModel.changedLanguageDelegate += UpdateLanguage;
		UpdateLanguage(GameModel.language);
    }

    private void HandleSkinUnlock(SkinID skinID)
    {
		// The item is marked unlocked, and the new mark lights on its category's tab.
		skinIcons[skinID].UnlockCustomizationIcon();
		skinCategoryButtonNewIcon[(int)GameModel.instance.skinModel.allSkinInfo[skinID].skinCategory].SetActive(true);
    }

    /// <summary>
    /// One item for each skin in its category's list, the plain skin with the item of its own.
    /// </summary>
    private void FillAllScrollLists()
    {
		SkinModel skinModel = GameModel.instance.skinModel;
		// The loop index doubles as the SkinCategory value.
		for (int category = 0; category < skinScrollList.Length; category++)
		{
			SkinInfo[] skins = skinModel.GetSkinsOfCategory((SkinCategory)category);
			for (int i = 0; i < skins.Length; i++)
			{
				// The None skin uses its own prefab; every other skin uses the common one.
				GameObject item = (GameObject)Instantiate(skins[i].skinID == SkinID.None ? prefabSkinMenuItemNone : prefabSkinMenuItem);
				item.name = skins[i].skinID.ToString();
				item.transform.parent = skinScrollList[category].transform;
				// Items run left to right, 1.2 units apart, so the fourth item (i = 3) sits at x
				// 3.6.
				item.transform.localPosition = new Vector3(i * 1.2f, 0f, 0f);
				SkinMenuItemScript itemScript = item.GetComponent<SkinMenuItemScript>();
				// Clicks on this item call back into SkinMenuItemClickedHandler.
				itemScript.InitScript(skins[i].skinID, SkinMenuItemClickedHandler);
				skinIcons.Add(skins[i].skinID, itemScript);
			}
		}
    }

    private void SelectSkinIcon(SkinID iSkinID)
    {
		// Only the matching item shows a select box, and none does if the ID is absent.
		foreach (KeyValuePair<SkinID, SkinMenuItemScript> pair in skinIcons)
			pair.Value.ToggleSelectBox(pair.Key == iSkinID);
    }

    /// <summary>
    /// A locked skin tells its level; any other is previewed on the weapon, and Apply is offered
    /// for a skin the weapon does not wear yet.
    /// </summary>
    private void SkinMenuItemClickedHandler(SkinID iSkinID)
    {
		SkinInfo info = GameModel.instance.skinModel.allSkinInfo[iSkinID];
		PlayerInfo playerInfo = GameModel.instance.playerModel.playerInfo;
		// The level check comes first. For example, at level 5, needing 8, with
		// levelUpCostDiamonds 10, the panel is given 30 diamonds.
		if (playerInfo.level < info.levelToUnlock)
		{
			HUD.instance.OpenLockedCustomizationPanel(info.levelToUnlock, playerInfo.rankInfo.levelUpCostDiamonds * (info.levelToUnlock - playerInfo.level));
			return;
		}
		SelectSkinIcon(iSkinID);
		currentSkinID = iSkinID;
		// This only previews the skin; the weapon's stored skin changes only in
		// ApplyButtonHandler.
		iconScript.SwitchSkin(iSkinID);
		// Apply stays hidden for a weapon that cannot be customised or for the skin it already
		// wears. A free skin shows the free text instead of a coin price.
		if (!GameModel.instance.weaponModel.allWeaponInfo[weaponIconID].isCustomizable
			|| iSkinID == GameModel.instance.weaponModel.allWeaponInfo[weaponIconID].skinID)
			DisableApplyButton();
		else if (info.skinCost == 0)
			EnableApplyButtonWithFreeText();
		else
			EnableApplyButton();
    }

    /* 
     * The buttons that switches skin categories
     */
    #region ButtonHandler
    private void SkinCategory1ButtonHandler(tk2dButton iButton)
    {
        SelectSkinCategory(SkinCategory.Basic);
    }

    private void SkinCategory2ButtonHandler(tk2dButton iButton)
    {
        SelectSkinCategory(SkinCategory.Pattern);
    }

    private void SkinCategory3ButtonHandler(tk2dButton iButton)
    {
        SelectSkinCategory(SkinCategory.Metal);
    }

    private void SkinCategory4ButtonHandler(tk2dButton iButton)
    {
        SelectSkinCategory(SkinCategory.Special);
    }

    private void SelectSkinCategory(SkinCategory iCategory)
    {
		currentSkinCategory = iCategory;
		for (int i = 0; i < skinScrollList.Length; i++)
			skinScrollList[i].gameObject.SetActive(i == (int)iCategory);
		// The tab marker moves onto the chosen tab, and that tab's new mark is cleared once seen.
		currentTabIcon.transform.position = skinCategoryButton[(int)iCategory].transform.position;
		skinCategoryButtonNewIcon[(int)iCategory].SetActive(false);
    }
    #endregion


	public void SwitchWeaponIconTo(WeaponID iWeaponID)
	{
		// The previous icon is destroyed before the new one is made.
		DestroyIcon();
		WeaponInfo info = GameModel.instance.weaponModel.allWeaponInfo[iWeaponID];
		weaponIconID = iWeaponID;
		// A weapon-specific prefab is tried first, named from the resources path, the weapon ID
		// and "Icon". Otherwise the generic WeaponIcon prefab is used.
		Object prefab = Resources.Load(GHConst.RES_WEAPONS + iWeaponID + "Icon");
		currentWeaponIcon = (GameObject)Instantiate(prefab != null ? prefab : Resources.Load(GHConst.RES_WEAPONS + "WeaponIcon"));
		// The plain icon shows the weapon's sprite, as its menu tile does.
		if (prefab == null)
			currentWeaponIcon.GetComponentInChildren<tk2dSprite>().SetSprite(iWeaponID.ToString());
		currentWeaponIcon.name = "WeaponIcon";
		currentWeaponIcon.transform.parent = weaponIconTran;
		currentWeaponIcon.transform.localPosition = Vector3.zero;
		currentItemIcon = currentWeaponIcon;
		// Either prefab needs a WeaponCustomizationIconScript on its root. Its weaponID is set
		// here, before its Start runs, so Start applies this weapon's skin.
		iconScript = currentWeaponIcon.GetComponent<WeaponCustomizationIconScript>();
		iconScript.weaponID = iWeaponID;
		currentSkinID = info.skinID;
		if (skinIcons != null)
			SelectSkinIcon(currentSkinID);
		weaponNotEditableGO.SetActive(!info.isCustomizable);
		// Apply stays hidden until a different skin is clicked.
		DisableApplyButton();
    }

    /* 
	 * Button's Handle Function
	 */
	private void ApplyButtonHandler(tk2dButton iButton)
	{
		GameModel gameModel = GameModel.instance;
		float cost = gameModel.skinModel.allSkinInfo[currentSkinID].skinCost;
		// With 300 coins and a cost of 500, the funding panel is asked for 200 coins. Its note is
		// the weapon ID and skin ID joined by a space.
		if (gameModel.playerModel.playerInfo.coins < cost)
		{
			// Short of coins, the funding panel offers what is missing.
			IAPModel.instance.ShowFundingPanel(false, cost - gameModel.playerModel.playerInfo.coins, IAPConvertType.WEAPON, weaponIconID + " " + currentSkinID);
			return;
		}
		// A free skin skips spending.
		if (cost > 0)
			gameModel.playerModel.SpendCoins(cost);
		gameModel.weaponModel.allWeaponInfo[weaponIconID].SetSkinID(currentSkinID);
		gameModel.objectiveModel.AddToWeaponCustomizationObjectives();
		gameModel.saveModel.SetNeedToSaveWeaponModel();
		// Apply is hidden because the worn skin now matches the preview.
		DisableApplyButton();
    }

    private void DisableApplyButton()
    {
		applyButton.gameObject.SetActive(false);
    }

    private void EnableApplyButton()
    {
		applyButton.gameObject.SetActive(true);
		freeText.Hide(true);
		coinText.Hide(false);
		coinSprite.gameObject.SetActive(true);
		// The coin label shows the cost of the skin being previewed.
		coinText.Text = GameModel.instance.skinModel.allSkinInfo[currentSkinID].skinCost.ToString();
    }

    private void EnableApplyButtonWithFreeText()
    {
		applyButton.gameObject.SetActive(true);
		freeText.Hide(false);
		coinText.Hide(true);
		coinSprite.gameObject.SetActive(false);
    }

    private void DestroyIcon()
    {
		if (currentWeaponIcon != null)
			Destroy(currentWeaponIcon);
		currentWeaponIcon = null;
		currentItemIcon = null;
		iconScript = null;
    }

	
	/*
	 * Button's Handler Function
	 */
	private void CloseButtonHandler(tk2dButton iButton)
	{
		HUD.instance.CloseWeaponCustomizationMenu();
	}

	
    private void OnDestroy()
    {
		// skinIcons is null only if Start never ran, in which case nothing was subscribed.
		if (skinIcons == null)
			return;
		GameModel.instance.skinModel.skinUnlockedDelegate -= HandleSkinUnlock;
		GameModel.changedLanguageDelegate -= UpdateLanguage;
    }

    /* 
     * It's called every time when Language is changed
     */
    private void UpdateLanguage(Language iLanguage)
    {
		FontModel fontModel = GameModel.instance.fontModel;
		applyButtonText.Text = Localization.Localize("WEAPON_CUSTOMIZATION_PAINT");
		freeText.Text = Localization.Localize("WEAPON_CUSTOMIZATION_FREE");
		weaponNotEditableText.Text = Localization.Localize("WEAPON_CUSTOMIZATION_NOT_EDITABLE");
		fontModel.SetWeaponCustomizationPaintFont(applyButtonText);
		fontModel.SetWeaponCustomizationFREEFont(freeText);
		fontModel.SetWeaponCustomizationWeaponNotEditableFont(weaponNotEditableText);
    }
}
