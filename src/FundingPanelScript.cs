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
    /// Starts as ConvertNA with a null note; InitPanel takes a value of each type.
    /// </summary>
    public IAPConvertType iAPConvertType = IAPConvertType.ConvertNA;
    public string iAPConvertNote = null;

    /// <summary>
    /// Private state, both false at start: whether the free offer is showing and whether the panel
    /// is in diamond mode, the same kind of bool that InitPanel and SetIcon take.
    /// </summary>
    private bool isShowingFreePackage = false;
    private bool isDiamond = false;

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
	}

    /// <summary>
    /// populate popup language-based text with correct localized words of the passed in language
    /// </summary>
    void Start()
    {
    }

    void OnDestroy()
    {
    }

    /// <summary>
    /// Set the funding purchase panel with extra IAP promo associated panel
    /// </summary>
    public void InitPanel(bool iIsDiamond, float iAmountNeeded, IAPConvertType iIAPConvertType, string iIAPConversionNote )
    {
    }

    /// <summary>
    /// close button: act as buy crown when crownclick is set to true
    /// </summary>
    /// <param name="ptr"></param>
    private void CloseButtonHandler(ref POINTER_INFO ptr)
    {
    }

    /// <summary>
    /// background will flash not in a good case so close button will kick in
    /// </summary>
    /// <param name="ptr"></param>
    private void BackgroundCloseButtonHandler(ref POINTER_INFO ptr)
    {
    }

    /// <summary>
    /// Button handlers here take EZ GUI's POINTER_INFO by ref, the shape EZ GUI input delegates
    /// use, rather than the button itself.
    /// </summary>
    private void CheapestButtonHandler(ref POINTER_INFO ptr)
    {
    }

    private void ValueButtonHandler(ref POINTER_INFO ptr)
    {
    }

    private void FreeButtonHandler(ref POINTER_INFO ptr)
    {
    }

    /// <summary>
    /// TITLE: 
    /// </summary>
    /// <param name="iString"></param>
    /// <param name="iUpdatePosition"></param>
    public void SetTitle(string iString, bool iUpdatePosition)
    {
    }

    /// <summary>
    /// DESCRIPTION:
    /// </summary>
    /// <param name="iDescription"></param>
    /// <param name="iUpdatePosition"></param>
    public void SetDescription(string iDescription, bool iUpdatePosition)
    {
    }

    /// <summary>
    /// BUY:
    /// </summary>
    /// <param name="iText"></param>
    public void SetBuy(string iText)
    {
    }

    /// <summary>
    /// IMAGE: 
    /// </summary>
    /// <param name="iIsDiamond"></param>
    public void SetIcon(bool iIsDiamond)
    {
    }

    /// <summary>
    /// The offer setters take finished strings, so price and reward formatting is done before the
    /// call.
    /// </summary>
    public void SetCheapestDescription(string iText)
    {
    }
    
    public void SetCheapestPrice(string iText)
    {
    }
    
    public void SetCheapestReward(string iText)
    {
    }

    public void SetValueDescription(string iText)
    {
    }
    
    public void SetValuePrice(string iText)
    {
    }

    public void SetValueReward(string iText)
    {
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
    }
}
