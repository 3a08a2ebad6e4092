using UnityEngine;

public class UniqueWeaponPanel : MonoBehaviour 
{
    private float ASSEMBLER_TIMER_MAX_X_SCALE = 352;

    /// <summary>
    /// Inspector references; a missing one stays null until assigned in the scene.
    /// </summary>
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
    /// Private setter, so only this panel can change which weapon it shows.
    /// </summary>
    public WeaponID weaponID
    {
        private set;
        get;
    }

    /// <summary>
    /// Private setter, so only this panel changes it; callers can only read it.
    /// </summary>
    public bool isShowing
    {
        private set;
        get;
    }

    
    /// <summary>
    /// Unity runs Awake on every object before any Start, even when this component is disabled.
    /// </summary>
    private void Awake()
    {
        
    }
    
    
    
    private void Start()
    {
        
    }

    /// <summary>
    /// Unity calls this when the panel object is destroyed, after OnDisable.
    /// </summary>
    private void OnDestroy()
    {
       
    }

    /// <summary>
    /// Takes the weapon to show; the private weaponID setter means this class is the only place
    /// that can store it.
    /// </summary>
    public void UpdateUniqueWeaponPanel(WeaponID iWeaponID)
    {
       
    }

    public void OpenUniqueWeaponPanel()
    {
        
    }

    public void CloseUniqueWeaponPanel()
    {
        
    }

	
	/*
	 * Button's Handler Function
	 */
	private void AssembleButtonHandler(tk2dButton iButton)
	{
        
	}

    /*
	 * Button's Handler Function
	 */
    private void SpeedUpButtonHandler(tk2dButton iButton)
    {
        
    }

    /*
	 * Button's Handler Function
	 */
    private void GetItNowButtonHandler(tk2dButton iButton)
    {
        
    }

    /* 
	 * Button's Handler Function
	 */
	private void CloseButtonHandler(tk2dButton iButton)
	{
        
	}

    /* 
     * Button's Handler Function 
     */
    private void InventoryButtonHandler(tk2dButton iButton)
    {
        
    }

    /* 
     * It's called when the designated assembling weapon part is done
     */
    private void DoneAssemblingDelegate(WeaponInfo iWeaponInfo)
    {
        
    }

    /* 
     * It's called when the designated assembling timer is made a clock tick
     */
    private void UpdateAssembleTimerDelegate(WeaponInfo iWeaponInfo, string iTimer)
    {
        
    }

    /// <summary>
    /// Gets the part id together with a count, so it does not have to look the count up again.
    /// </summary>
    private void WeaponPartCountChangedHandler(WeaponPartID iWeaponPartID, int iCount)
    {
        
    }

    /// <summary>
    /// Gets the new Language directly rather than reading it from elsewhere.
    /// </summary>
    private void UpdateLanguage(Language iLanguage)
    {
        
    }
}
