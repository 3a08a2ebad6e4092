/*
 * Holds the parts of a currency purchase panel and the hooks its owner listens on. Two paid
 * offers, cheapest and value, each have a button, separate coin and diamond icon objects, price,
 * reward, buy-label and description texts, and an IAPItem package. A free offer and an IAP promo
 * panel with button, title, description and timer sit beside them. There are four public delegates
 * for close, background close, cheapest and value, all taking a FundingPanelScript. InitPanel
 * takes whether the panel sells diamonds, the amount needed, and a conversion type and note of the
 * same types as iAPConvertType and iAPConvertNote.
 */
using UnityEngine;

/// <summary>
/// Handler for all funding panels across the game
/// </summary>
public class FundingPanelScript : MonoBehaviour
{
    // set to 0.2
    private const float PROMO_MOVE_DUR = 0.2f;

    /// <summary>
    /// UIButton references: Buy, Close and Background
    /// </summary>
    public UIButton closeButton;
    public UIButton cheapestButton;
    public UIButton valueButton;
    public UIButton backgroundCloseButton;
    public UIButton freeButton;

    /// <summary>
    /// Every delegate type takes the panel itself, so a listener shared by several panels can tell
    /// which one fired and read its packages.
    /// </summary>
    public delegate void CloseButtonDelegate(FundingPanelScript iPanelScript);
    public delegate void ValueButtonDelegate(FundingPanelScript iPanelScript);
    public delegate void BackgroundCloseButtonDelegate(FundingPanelScript iPanelScript);
    public delegate void CheapestButtonDelegate(FundingPanelScript iPanelScript);

    /// <summary>
    /// UIButton reference: Pink only buy crown button as of 2013-06 or close button
    /// </summary>
    public BuyButtonScript buyButton;
    
    /// <summary>
    /// Description of the SpriteText component in the prefab that you'll only
    /// want to read and set
    /// </summary>
    public GameObject cheapestCoinIcon;
    /// <summary>
    /// Coin and diamond icons are separate objects per offer, so an offer's currency can be shown
    /// by picking one of the pair; the value offer repeats the set below.
    /// </summary>
    public GameObject cheapestDiamondIcon;
    public SpriteText cheapestPrice;
    public SpriteText cheapestReward;
    public SpriteText cheapestBuyString;
    public SpriteText cheapestDescription;

    public GameObject valueCoinIcon;
    public GameObject valueDiamondIcon;
    public SpriteText valuePrice;
    public SpriteText valueReward;
    public SpriteText valueBuyString;
    public SpriteText valueDescription;

    /// <summary>
    /// Description of the SpriteText component in the prefab that you'll only
    /// want to read and set
    /// </summary>
    public SpriteText title;
    public SpriteText description;
    public SpriteText freeDescription;
    public tk2dSprite freeCoinSprite;
    public tk2dSprite freeDiamondSprite;

    /// <summary>
    /// IAPItem packages for the two paid offers, paired by name with the cheapest and value groups
    /// of texts.
    /// </summary>
    public IAPItem cheapPackage;
    public IAPItem valuePackage;

    /// <summary>
    /// Starts as NONE with a null note; InitPanel takes a value of each type.
    /// </summary>
    public IAPConvertType iAPConvertType = IAPConvertType.NONE;
    public string iAPConvertNote = null;

    /// <summary>
    /// Private state, both false at start: whether the free offer is showing and whether the panel
    /// is in diamond mode, the same kind of bool that InitPanel and SetIcon take.
    /// </summary>
    private bool isShowingFreePackage = false;
    private bool isDiamond = false;
    private float amountNeeded;

    // Show and Hide IAP Promo at the start of panel
    public UIButton iapPromoButton;
    /// <summary>
    /// Promo button and its title, description and timer texts, with iAPPromoPanel as the object
    /// that holds the promo.
    /// </summary>
    public SpriteText iapPromoTitle;
    public SpriteText iapPromoDescription;
    public SpriteText iapPromoTimer;
    public GameObject iAPPromoPanel;

    /// <summary>
    /// Callback Declaration
    /// </summary>
    public CloseButtonDelegate closeButtonDelegate;
    public BackgroundCloseButtonDelegate backgroundCloseButtonDelegate;
    public CheapestButtonDelegate cheapestButtonDelegate;
    public ValueButtonDelegate valueButtonDelegate;

	// Use this for initialization
	void Awake()
	{
        closeButton.AddInputDelegate(CloseButtonHandler);
        backgroundCloseButton.AddInputDelegate(BackgroundCloseButtonHandler);
        cheapestButton.AddInputDelegate(CheapestButtonHandler);
        valueButton.AddInputDelegate(ValueButtonHandler);
        freeButton.AddInputDelegate(FreeButtonHandler);
	}

    /// <summary>
    /// populate popup language-based text with correct localized words of the passed in language
    /// </summary>
    void Start()
    {
        GameModel.changedLanguageDelegate += UpdateLanguage;
    }

    void OnDestroy()
    {
        GameModel.changedLanguageDelegate -= UpdateLanguage;
    }

    /// <summary>
    /// Set the funding purchase panel with extra IAP promo associated panel
    /// </summary>
    public void InitPanel(bool iIsDiamond, float iAmountNeeded, IAPConvertType iIAPConvertType, string iIAPConversionNote )
    {
        isDiamond = iIsDiamond;
        amountNeeded = iAmountNeeded;
        iAPConvertType = iIAPConvertType;
        iAPConvertNote = iIAPConversionNote;
        SetIcon(iIsDiamond);
        // the free offer stands while a video is ready to be watched
        isShowingFreePackage = AdsModel.instance.isVideoReady;
        freeButton.gameObject.SetActive(isShowingFreePackage);
        UpdateLanguage(GameModel.language);
    }

    /// <summary>
    /// Buttons act on the press, as the bank's items do.
    /// </summary>
    private void CloseButtonHandler(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.PRESS)
            return;
        if (closeButtonDelegate != null)
            closeButtonDelegate(this);
        Destroy(gameObject);
    }

    private void BackgroundCloseButtonHandler(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.PRESS)
            return;
        if (backgroundCloseButtonDelegate != null)
            backgroundCloseButtonDelegate(this);
        Destroy(gameObject);
    }

    /// <summary>
    /// Button handlers here take EZ GUI's POINTER_INFO by ref, the shape EZ GUI input delegates
    /// use, rather than the button itself.
    /// </summary>
    private void CheapestButtonHandler(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS && cheapestButtonDelegate != null)
            cheapestButtonDelegate(this);
    }

    private void ValueButtonHandler(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS && valueButtonDelegate != null)
            valueButtonDelegate(this);
    }

    /// <summary>
    /// The free offer plays a video for coins or diamonds and closes the panel.
    /// </summary>
    private void FreeButtonHandler(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.PRESS)
            return;
        if (isDiamond)
            AdsModel.instance.DoNextFreeDiamondAds();
        else
            AdsModel.instance.DoNextFreeCoinAds();
        Destroy(gameObject);
    }

    /// <summary>
    /// TITLE: 
    /// </summary>
    /// <param name="iString"></param>
    /// <param name="iUpdatePosition"></param>
    public void SetTitle(string iString, bool iUpdatePosition)
    {
        title.Text = iString;
    }

    /// <summary>
    /// DESCRIPTION:
    /// </summary>
    /// <param name="iDescription"></param>
    /// <param name="iUpdatePosition"></param>
    public void SetDescription(string iDescription, bool iUpdatePosition)
    {
        description.Text = iDescription;
    }

    /// <summary>
    /// BUY:
    /// </summary>
    /// <param name="iText"></param>
    public void SetBuy(string iText)
    {
        cheapestBuyString.Text = iText;
        valueBuyString.Text = iText;
    }

    /// <summary>
    /// IMAGE: 
    /// </summary>
    /// <param name="iIsDiamond"></param>
    public void SetIcon(bool iIsDiamond)
    {
        cheapestCoinIcon.SetActive(!iIsDiamond);
        cheapestDiamondIcon.SetActive(iIsDiamond);
        valueCoinIcon.SetActive(!iIsDiamond);
        valueDiamondIcon.SetActive(iIsDiamond);
        freeCoinSprite.gameObject.SetActive(!iIsDiamond);
        freeDiamondSprite.gameObject.SetActive(iIsDiamond);
    }

    /// <summary>
    /// The offer setters take finished strings, so price and reward formatting is done before the
    /// call.
    /// </summary>
    public void SetCheapestDescription(string iText)
    {
        cheapestDescription.Text = iText;
    }
    
    public void SetCheapestPrice(string iText)
    {
        cheapestPrice.Text = iText;
    }
    
    public void SetCheapestReward(string iText)
    {
        cheapestReward.Text = iText;
    }

    public void SetValueDescription(string iText)
    {
        valueDescription.Text = iText;
    }
    
    public void SetValuePrice(string iText)
    {
        valuePrice.Text = iText;
    }

    public void SetValueReward(string iText)
    {
        valueReward.Text = iText;
    }    

    /// <summary>
    /// Add the IAP promo panel to handle
    /// </summary>
    public void AddIAPPromoPanel()
    {
    }

    private void IapPromoButtonHandler(ref POINTER_INFO ptr)
    {
    }

    /// <summary>
    /// Takes the Language to show, the same parameter the other panels' UpdateLanguage methods
    /// take.
    /// </summary>
    private void UpdateLanguage(Language iLanguage)
    {
        string currency = isDiamond ? "DIAMONDS" : "COINS";
        SetTitle(Localization.Localize("FUNDING_PANEL_TITLE_" + currency), false);
        SetDescription(string.Format(Localization.Localize("FUNDING_PANEL_DESCRIPTION_" + currency), Localization.FormatNumberCash(amountNeeded)), false);
        SetBuy(Localization.Localize("FUNDING_PANEL_BUY"));
        SetCheapestDescription(Localization.Localize("FUNDING_PANEL_CHEAPEST"));
        SetValueDescription(Localization.Localize("FUNDING_PANEL_VALUE"));
        float freeAmount = isDiamond ? GameModel.instance.serverVars.checkOutVideoReward : GameModel.instance.serverVars.freeCoinTaskRewardAmount;
        freeDescription.Text = string.Format(Localization.Localize("FUNDING_PANEL_FREE"), Localization.FormatNumberCash(freeAmount));
    }
}
