/*
 * Shows one weapon that is built from parts: the parts needed and owned, an assemble button
 * enabled once every part is covered, and a timer bar with a finish-now diamond price while
 * assembling. The panel starts hidden. A caller sets the weapon with UpdateUniqueWeaponPanel and
 * shows it with OpenUniqueWeaponPanel. Weapon model events refresh the timer and close the panel
 * when that weapon finishes, and any part count change rebuilds the panel.
 */
using UnityEngine;

public class UniqueWeaponPanel : MonoBehaviour 
{
    /// <summary>
    /// This is the bar's x scale at full progress; the bar is scaled by the fraction done.
    /// </summary>
    private float ASSEMBLER_TIMER_MAX_X_SCALE = 352;

    public tk2dButton closeButton;
    public tk2dSprite weaponSprite;
    public SpriteText weaponNameText;
    public GameObject requirementGO;
    public GameObject assemblingBarGO;
    public tk2dButton assembleButton;
    public SpriteText assembleLabel;
    public tk2dSprite assembleBarSprite;
    public SpriteText assembleTitleText;
    public SpriteText timerText;
    public tk2dButton speedUpButton;
    public tk2dButton getItNowButton;
    public SpriteText getItNowDiamondPriceText;
    public SpriteText speedUpAssemblingDiamondPriceText;
    public SpriteText getItNowLabel;
    public SpriteText speedUpLabel;
    public SpriteText reqTitleText;
    public tk2dButton[] reqPartButton;
    public tk2dSprite[] reqPartSprites;
    public SpriteText[] reqPartNeedCounts;
    public SpriteText[] reqPartOwnCounts;
    /// <summary>
    /// The parts inventory that a part button opens.
    /// </summary>
    public GameObject prefabInventoryPanel;

    public WeaponID weaponID
    {
        private set;
        get;
    }

    public bool isShowing
    {
        private set;
        get;
    }

    
    private void Awake()
    {
        isShowing = false;
        // The object starts inactive, so Start, and with it every subscription, runs only when the
        // panel is first activated.
        gameObject.SetActive(false);
    }
    
    
    
    private void Start()
    {
        closeButton.OnClick += CloseButtonHandler;
        assembleButton.OnClick += AssembleButtonHandler;
        speedUpButton.OnClick += SpeedUpButtonHandler;
        getItNowButton.OnClick += GetItNowButtonHandler;
        // All part buttons share one handler, which reads the part from the button's
        // EnumWeaponPart component.
        foreach (tk2dButton partButton in reqPartButton)
            partButton.OnClick += InventoryButtonHandler;
        WeaponModel weaponModel = GameModel.instance.weaponModel;
        weaponModel.doneAssemblingDelegate += DoneAssemblingDelegate;
        weaponModel.updateAssembleTimerDelegate += UpdateAssembleTimerDelegate;
        WeaponPartInfo.weaponPartCountChangedDelegate += WeaponPartCountChangedHandler;
        GameModel.changedLanguageDelegate += UpdateLanguage;
        // The current language is applied at once, since the delegate fires only on later changes.
        UpdateLanguage(GameModel.language);
    }

    private void OnDestroy()
    {
        WeaponModel weaponModel = GameModel.instance.weaponModel;
        weaponModel.doneAssemblingDelegate -= DoneAssemblingDelegate;
        weaponModel.updateAssembleTimerDelegate -= UpdateAssembleTimerDelegate;
        WeaponPartInfo.weaponPartCountChangedDelegate -= WeaponPartCountChangedHandler;
        GameModel.changedLanguageDelegate -= UpdateLanguage;
    }

    public void UpdateUniqueWeaponPanel(WeaponID iWeaponID)
    {
        weaponID = iWeaponID;
        WeaponModel weaponModel = GameModel.instance.weaponModel;
        WeaponInfo info = weaponModel.allWeaponInfo[weaponID];
        // The weapon sprite is named after the weapon ID's enum name.
        weaponSprite.SetSprite(weaponID.ToString());
        weaponNameText.Text = info.displayNameText;
        bool hasAllParts = true;
        // There is one slot per part, so the four part arrays need at least
        // WEAPON_PARTS_PER_WEAPON entries each.
        for (int i = 0; i < GHConst.WEAPON_PARTS_PER_WEAPON; i++)
        {
            WeaponPartInfo part = weaponModel.allWeaponPartInfo[info.GetWeaponPart(i)];
            // The part ID is stored on the button so InventoryButtonHandler knows which part to
            // highlight.
            reqPartButton[i].GetComponent<EnumWeaponPart>().weaponPartID = part.weaponPartID;
            reqPartSprites[i].SetSprite(part.spriteName);
            reqPartNeedCounts[i].Text = info.GetWeaponPartCount(i).ToString();
            reqPartOwnCounts[i].Text = part.count.ToString();
            // hasAllParts stays true only if every slot's owned count reaches its needed count.
            // Owning 3 of 5 in any one slot makes it false.
            hasAllParts &= part.count >= info.GetWeaponPartCount(i);
        }
        // The assembling bar and the requirement list are shown alternately, never both.
        assemblingBarGO.SetActive(info.isAssembling);
        requirementGO.SetActive(!info.isAssembling);
        assembleButton.enabled = hasAllParts;
        // The same finish-now cost goes on both diamond buttons.
        string price = weaponModel.GetCollectWeaponNowCost(weaponID).ToString();
        getItNowDiamondPriceText.Text = price;
        speedUpAssemblingDiamondPriceText.Text = price;
    }

    public void OpenUniqueWeaponPanel()
    {
        gameObject.SetActive(true);
        isShowing = true;
    }

    public void CloseUniqueWeaponPanel()
    {
        gameObject.SetActive(false);
        isShowing = false;
    }

	
	/*
	 * Button's Handler Function
	 */
	private void AssembleButtonHandler(tk2dButton iButton)
	{
        GameModel.instance.weaponModel.AssembleWeapon(weaponID);
        // The panel is rebuilt right after so it reflects whatever state AssembleWeapon left the
        // weapon in.
        UpdateUniqueWeaponPanel(weaponID);
	}

    /*
	 * Button's Handler Function
	 */
    private void SpeedUpButtonHandler(tk2dButton iButton)
    {
        // This handler does not refresh the panel itself; changes arrive through the model's
        // delegates.
        GameModel.instance.weaponModel.CollectWeaponNow(weaponID);
    }

    /*
	 * Button's Handler Function
	 */
    private void GetItNowButtonHandler(tk2dButton iButton)
    {
        // The call is the same as the speed-up button's, CollectWeaponNow for the shown weapon.
        GameModel.instance.weaponModel.CollectWeaponNow(weaponID);
    }

    /* 
	 * Button's Handler Function
	 */
	private void CloseButtonHandler(tk2dButton iButton)
	{
        CloseUniqueWeaponPanel();
	}

    /* 
     * Button's Handler Function 
     */
    private void InventoryButtonHandler(tk2dButton iButton)
    {
        InventoryPanelScript inventory = ((GameObject)Instantiate(prefabInventoryPanel)).GetComponent<InventoryPanelScript>();
        inventory.InitInventoryPanelScript();
        // Each press creates a new inventory panel with the pressed button's part highlighted.
        inventory.Highlight(iButton.GetComponent<EnumWeaponPart>().weaponPartID);
    }

    /* 
     * It's called when the designated assembling weapon part is done
     */
    private void DoneAssemblingDelegate(WeaponInfo iWeaponInfo)
    {
        // These events come for every weapon, so only the weapon shown closes the panel.
        if (iWeaponInfo.weaponID == weaponID)
            CloseUniqueWeaponPanel();
    }

    /* 
     * It's called when the designated assembling timer is made a clock tick
     */
    private void UpdateAssembleTimerDelegate(WeaponInfo iWeaponInfo, string iTimer)
    {
        if (iWeaponInfo.weaponID != weaponID)
            return;
        WeaponModel weaponModel = GameModel.instance.weaponModel;
        timerText.Text = iTimer;
        // Suppose assembleTime is 600 with 150 left. Progress is 1 - 0.25 = 0.75, so the bar's x
        // scale becomes 264.
        float progress = 1f - (float)(weaponModel.GetAssembleTimeLeft(iWeaponInfo) / iWeaponInfo.assembleTime);
        assembleBarSprite.scale = new Vector3(ASSEMBLER_TIMER_MAX_X_SCALE * progress, assembleBarSprite.scale.y, assembleBarSprite.scale.z);
        // The finish-now price is read again on every tick.
        speedUpAssemblingDiamondPriceText.Text = weaponModel.GetCollectWeaponNowCost(weaponID).ToString();
    }

    private void WeaponPartCountChangedHandler(WeaponPartID iWeaponPartID, int iCount)
    {
        // A change to any part rebuilds the panel for the weapon shown, whichever part changed.
        UpdateUniqueWeaponPanel(weaponID);
    }

    private void UpdateLanguage(Language iLanguage)
    {
        FontModel fontModel = GameModel.instance.fontModel;
        assembleLabel.Text = Localization.Localize("UNIQUE_WEAPON_ASSEMBLE");
        assembleTitleText.Text = Localization.Localize("UNIQUE_WEAPON_ASSEMBLING");
        getItNowLabel.Text = Localization.Localize("UNIQUE_WEAPON_GET_IT_NOW");
        speedUpLabel.Text = Localization.Localize("UNIQUE_WEAPON_SPEED_UP");
        reqTitleText.Text = Localization.Localize("UNIQUE_WEAPON_REQUIREMENT");
        // Fonts are set again with the text on each language change.
        fontModel.SetUniqueWeaponPanelTitleFont(assembleTitleText);
        fontModel.SetUniqueWeaponPanelSpeedUpGetItNowFont(getItNowLabel);
        fontModel.SetUniqueWeaponPanelSpeedUpGetItNowFont(speedUpLabel);
        fontModel.SetUniqueWeaponPanelRequirementFont(reqTitleText);
    }
}
