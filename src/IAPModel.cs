#region Using Statements

using System;
using System.Collections.Generic;

using UnityEngine;

using Prime31;

#endregion

/* 
 * Handle in app purchase at screen and purchase state level
 */
public class IAPModel : MonoBehaviour 
{
    /// <summary>
    /// Static, so every IAPModel instance sees the same reference.
    /// </summary>
    private static IAPModel sharedInstance;
    public static IAPModel instance
    {
        get { return sharedInstance; }
    }
    /// <summary>
    /// The coin and the diamond packs the funding panel offers, smallest first.
    /// </summary>
    private static readonly IAPItem[] COIN_PACKS = { IAPItem.K200, IAPItem.K500, IAPItem.K2000, IAPItem.K5000, IAPItem.K12000 };
    private static readonly IAPItem[] DIAMOND_PACKS = { IAPItem.DIAMOND10, IAPItem.DIAMOND25, IAPItem.DIAMOND54, IAPItem.DIAMOND119, IAPItem.DIAMOND299 };
    private const int AMZ_MAX_ATTEMPTS = 10;
    public GameObject fundingPanelPrefab;
    private string[] allIAPProductIdentifiers;
    /// <summary>
    /// Keyed by IAPItem, so each item maps to at most one product.
    /// </summary>
    private Dictionary<IAPItem, IAPProduct> allIAPProducts;
    /// <summary>
    /// Starts at NONE, before any conversion has happened.
    /// </summary>
    private IAPConvertType lastIAPConvertType = IAPConvertType.NONE;
    private string lastConvertNote;
    private string amzUserIdentity;
    private List<string> amazonIAPAvailable;
    private FundingPanelScript fundingPanelScript;
    public delegate void IAPLoadedDelegate();
    /// <summary>
    /// Static and shared; a subscriber added with += stays until it is removed.
    /// </summary>
    public static IAPLoadedDelegate iAPLoadedDelegate;

    /// <summary>
    /// Private setter, so only this class can mark itself as initialized.
    /// </summary>
    public bool iAPModelInitialized { private set; get; }


    /*
	 * Awake() - called when the script instance is being loaded. (regardless if the script is enabled or not)
	 */
	private void Awake()
	{
        sharedInstance = this;
        allIAPProducts = new Dictionary<IAPItem, IAPProduct>();
        // the store knows each product by the item's name
        allIAPProductIdentifiers = Enum.GetNames(typeof(IAPItem));
    }
	
	/*
	 * Start() - called the first frame update only, only if the script instance is enabled.
	 */
	private void Start()
	{
        InitIAPProducts();
        VerifyBackupIAP();
    }

    /* 
     * This function is called when the behaviour becomes enabled
     */
    private void OnEnable()
    {
        StoreKitManager.productListReceivedEvent += productListReceived;
        StoreKitManager.productListRequestFailedEvent += productListRequestFailed;
        StoreKitManager.purchaseSuccessfulEvent += purchaseSuccessful;
        StoreKitManager.purchaseFailedEvent += purchaseFailed;
        StoreKitManager.purchaseCancelledEvent += purchaseCancelled;
    }

    /* 
     * This function is called when the behaviour becomes disabled () or inactive.
     */
    private void OnDisable()
    {
        StoreKitManager.productListReceivedEvent -= productListReceived;
        StoreKitManager.productListRequestFailedEvent -= productListRequestFailed;
        StoreKitManager.purchaseSuccessfulEvent -= purchaseSuccessful;
        StoreKitManager.purchaseFailedEvent -= purchaseFailed;
        StoreKitManager.purchaseCancelledEvent -= purchaseCancelled;
    }

    /// <summary>
    /// Public, so other scripts can start product loading.
    /// </summary>
    public void InitIAPProducts()
    {
        StoreKitBinding.requestProductData(allIAPProductIdentifiers);
    }

    private void IAPProductInitializaedHandler()
    {
        iAPModelInitialized = true;
        if (iAPLoadedDelegate != null)
            iAPLoadedDelegate();
    }

    /// <summary>
    /// The store's price text for the item, or null while its list has none.
    /// </summary>
    public string GetFormattedPrice(IAPItem iIAPItem)
    {
        IAPProduct product;
        return allIAPProducts.TryGetValue(iIAPItem, out product) ? product.formattedPrice : null;
    }

    /// <summary>
    /// Opens the funding panel where the player is short of coins or diamonds: it offers the
    /// cheapest pack that covers the amount needed and the next larger one for value.
    /// </summary>
    public void ShowFundingPanel(bool iIsDiamond, float iAmountNeeded, IAPConvertType iIAPConvertType, string iIAPConvertNote)
    {
        lastIAPConvertType = iIAPConvertType;
        lastConvertNote = iIAPConvertNote;
        fundingPanelScript = ((GameObject)Instantiate(fundingPanelPrefab)).GetComponent<FundingPanelScript>();
        fundingPanelScript.InitPanel(iIsDiamond, iAmountNeeded, iIAPConvertType, iIAPConvertNote);

        List<IAPItem> packs = new List<IAPItem>();
        foreach (IAPItem pack in iIsDiamond ? DIAMOND_PACKS : COIN_PACKS)
            if (allIAPProducts.ContainsKey(pack))
                packs.Add(pack);
        if (packs.Count == 0)
            return;
        int cheapest = packs.FindIndex(pack => GameModel.instance.serverVars.IAPAmount[(int)pack] >= iAmountNeeded);
        if (cheapest < 0)
            cheapest = packs.Count - 1;
        fundingPanelScript.cheapPackage = packs[cheapest];
        fundingPanelScript.valuePackage = packs[Math.Min(cheapest + 1, packs.Count - 1)];
        fundingPanelScript.SetCheapestPrice(allIAPProducts[fundingPanelScript.cheapPackage].formattedPrice);
        fundingPanelScript.SetCheapestReward(Localization.FormatNumberCash(GameModel.instance.serverVars.IAPAmount[(int)fundingPanelScript.cheapPackage]));
        fundingPanelScript.SetValuePrice(allIAPProducts[fundingPanelScript.valuePackage].formattedPrice);
        fundingPanelScript.SetValueReward(Localization.FormatNumberCash(GameModel.instance.serverVars.IAPAmount[(int)fundingPanelScript.valuePackage]));
        fundingPanelScript.cheapestButtonDelegate = iPanel => BuyProduct(iPanel.cheapPackage);
        fundingPanelScript.valueButtonDelegate = iPanel => BuyProduct(iPanel.valuePackage);
    }

    /// <summary>
    /// Starts the store's purchase of the item; the store answers through its events.
    /// </summary>
    public void BuyProduct(IAPItem iIAPItem)
    {
        StoreKitBinding.purchaseProduct(allIAPProductIdentifiers[(int)iIAPItem], 1);
    }

    private void CloseFundingPanel()
    {
        if (fundingPanelScript != null)
            Destroy(fundingPanelScript.gameObject);
    }

    #region IAP Funding Panel
    /// <summary>
    /// Takes the same product identifier and base64 receipt pair as the second VerifyIAPReceipt
    /// overload.
    /// </summary>
    private void SaveBackupIAP(string iProductIdentifier, string iBase64EncodedTransactionReceipt)
    {
        PlayerInfo playerInfo = GameModel.instance.playerModel.playerInfo;
        playerInfo.backupIAPProductIdentifier = iProductIdentifier;
        playerInfo.backupIAPBase64EncodedTransactionReceipt = iBase64EncodedTransactionReceipt;
        GameModel.instance.saveModel.SaveToSaveFile();
    }

    private void ClearBackupIAP()
    {
        SaveBackupIAP(null, null);
    }

    public void VerifyBackupIAP()
    {
        PlayerInfo playerInfo = GameModel.instance.playerModel.playerInfo;
        if (!string.IsNullOrEmpty(playerInfo.backupIAPProductIdentifier))
            VerifyIAPReceipt(playerInfo.backupIAPProductIdentifier, playerInfo.backupIAPBase64EncodedTransactionReceipt);
    }
    #endregion

    /// <summary>
    /// This overload carries whether the purchase was verified; the one below takes only the
    /// identifier.
    /// </summary>
    private void IAPPurchaseApproved(string iProductIdentifier, bool iIsVerified)
    {
        if (iIsVerified)
            RewardIAP((IAPItem)Array.IndexOf(allIAPProductIdentifiers, iProductIdentifier));
        else
            GameModel.instance.playerModel.playerInfo.setIsHacker(HackerType.IAPHacker);
        ClearBackupIAP();
        CloseFundingPanel();
    }

    private void IAPPurchaseApproved(string iProductIdentifier)
    {

    }

    private void RewardIAP(IAPItem iIAPItem)
    {
        PlayerModel playerModel = GameModel.instance.playerModel;
        float amount = GameModel.instance.serverVars.IAPAmount[(int)iIAPItem];
        if (Array.IndexOf(COIN_PACKS, iIAPItem) >= 0)
            playerModel.AddCoins(amount, IncomeType.IAP);
        else if (Array.IndexOf(DIAMOND_PACKS, iIAPItem) >= 0)
            playerModel.AddDiamonds(amount, IncomeType.IAP);

        playerModel.playerInfo.IncrementIAPBought(iIAPItem);
        IAPProduct product;
        if (allIAPProducts.TryGetValue(iIAPItem, out product))
            playerModel.playerInfo.totalIAPSpendingInUSD += product.priceInUSD;
        StatsModel.instance.LogFlurryIAPPurhcase(iIAPItem, lastIAPConvertType, lastConvertNote);
        StatsModel.instance.LogIAPConvert(lastIAPConvertType, lastConvertNote);
        GameModel.instance.saveModel.SaveToSaveFile();
    }

    #region IAP Receipt Verification Public Callbacks
    /*
     * Callback when receipt is verified at amazon and apple
     */
    private void VerifyReceiptSuccessfulHander(Dictionary<string, object> iResult, object iSenderID)
    {
        IAPPurchaseApproved((string)iSenderID, (bool)iResult[WebModel.field_verification_result]);
    }

    /// <summary>
    /// Receives the error code, the message, the result dictionary and the sender.
    /// </summary>
    private void VerifyReceiptFailedfulHander(string iErrorCode, string iErrorMessage, Dictionary<string, object> iResult, object iSenderID)
    {
        // the backup stays, so the purchase is verified again at the next start
        Debug.Log("IAP verification failed: " + iErrorCode + " " + iErrorMessage);
        if (fundingPanelScript != null)
            fundingPanelScript.SetDescription(Localization.Localize("IAP_VERIFY_FAILED"), false);
    }

    /* 
     * IAP callback functions for iOS IAP
     */
    private void productListReceived(List<StoreKitProduct> allProducts)
    {
        foreach (StoreKitProduct storeKitProduct in allProducts)
        {
            IAPProduct product = new IAPProduct();
            product.productIdentifier = storeKitProduct.productIdentifier;
            product.title = storeKitProduct.title;
            product.description = storeKitProduct.description;
            product.priceInUSD = float.Parse(storeKitProduct.price, System.Globalization.CultureInfo.InvariantCulture);
            product.formattedPrice = storeKitProduct.formattedPrice;
            product.iAPItem = (IAPItem)Array.IndexOf(allIAPProductIdentifiers, storeKitProduct.productIdentifier);
            allIAPProducts[product.iAPItem] = product;
        }
        IAPProductInitializaedHandler();
    }

    private void productListRequestFailed(string error)
    {
        Debug.Log("IAP product list failed: " + error);
    }

    /// <summary>
    /// Nothing was paid: the funding panel says so and stays open.
    /// </summary>
    private void purchaseFailed(string error)
    {
        Debug.Log("IAP purchase failed: " + error);
        if (fundingPanelScript != null)
            fundingPanelScript.SetDescription(Localization.Localize("IAP_PURCHASE_FAILED"), false);
    }

    private void purchaseCancelled(string error)
    {
        purchaseFailed(error);
    }

    /// <summary>
    /// Takes a StoreKitTransaction, like purchaseSuccessful.
    /// </summary>
    private void productPurchaseAwaitingConfirmationEvent(StoreKitTransaction transaction)
    {

    }


    /*
     * IAPManager.purchaseSuccessful and IAPManager.receiptValidationSuccess : 
     * This is where we confirm the purchase of a consumable and deliver the content. 
     * This will fire at game launch if we have unfinished transactions in the queue. 
     * We can check transaction.state and record the transaction.transactionReceipt so we can re-validate it with the Apple servers from our server.
     */
    private void purchaseSuccessful(StoreKitTransaction transaction)
    {
        SaveBackupIAP(transaction.productIdentifier, transaction.base64EncodedTransactionReceipt);
        VerifyIAPReceipt(transaction);
    }

    private void restoreTransactionsFailed(string error)
    {

    }

    private void restoreTransactionsFinished()
    {

    }

    /* 
	 * Fires when there are hosted downloads to process.
	 */
    private void paymentQueueUpdatedDownloadsEvent(List<StoreKitDownload> downloads)
    {

    }
    #endregion

    /* 
     * Private Apple Receipt Verification 
     */
    private void VerifyIAPReceipt(StoreKitTransaction iTransaction)
    {
        VerifyIAPReceipt(iTransaction.productIdentifier, iTransaction.base64EncodedTransactionReceipt);
    }

    public void TEST_VerifyIAPReceipt()
    {

    }


    /// <summary>
    /// Works from a product identifier and a base64 receipt string, not from a StoreKitTransaction.
    /// </summary>
    private void VerifyIAPReceipt(string iProductIdentifier, string iBase64EncodedTransactionReceipt)
    {
        string userID = GameModel.instance.playerModel.playerInfo.deviceID;
        int testing = GameModel.isTestMode ? 1 : 0;
        if (GameModel.isAmazonAppStore)
            WebModel.instance.VerifyReceiptAmazon(iBase64EncodedTransactionReceipt, iProductIdentifier, userID, null, null, testing, VerifyReceiptSuccessfulHander, VerifyReceiptFailedfulHander, iProductIdentifier);
        else if (Application.platform == RuntimePlatform.Android)
            WebModel.instance.VerifyReceiptAndroid(iBase64EncodedTransactionReceipt, iProductIdentifier, userID, null, null, testing, VerifyReceiptSuccessfulHander, VerifyReceiptFailedfulHander, iProductIdentifier);
        else
            WebModel.instance.VerifyReceiptIOS(iBase64EncodedTransactionReceipt, iProductIdentifier, userID, null, null, testing, VerifyReceiptSuccessfulHander, VerifyReceiptFailedfulHander, iProductIdentifier);
    }
}
