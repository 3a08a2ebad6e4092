#region Using Statements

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
        
    }
	
	/*
	 * Start() - called the first frame update only, only if the script instance is enabled.
	 */
	private void Start()
	{

    }

    /* 
     * This function is called when the behaviour becomes enabled
     */
    private void OnEnable()
    {

    }

    /* 
     * This function is called when the behaviour becomes disabled () or inactive.
     */
    private void OnDisable()
    {

    }

    /// <summary>
    /// Public, so other scripts can start product loading.
    /// </summary>
    public void InitIAPProducts()
    {

    }

    private void IAPProductInitializaedHandler()
    {

    }

    #region IAP Funding Panel
    /// <summary>
    /// Takes the same product identifier and base64 receipt pair as the second VerifyIAPReceipt
    /// overload.
    /// </summary>
    private void SaveBackupIAP(string iProductIdentifier, string iBase64EncodedTransactionReceipt)
    {

    }

    private void ClearBackupIAP()
    {

    }

    public void VerifyBackupIAP()
    {
    }
    #endregion

    /// <summary>
    /// This overload carries whether the purchase was verified; the one below takes only the
    /// identifier.
    /// </summary>
    private void IAPPurchaseApproved(string iProductIdentifier, bool iIsVerified)
    {

    }

    private void IAPPurchaseApproved(string iProductIdentifier)
    {

    }

    private void RewardIAP(IAPItem iIAPItem)
    {

    }

    #region IAP Receipt Verification Public Callbacks
    /*
     * Callback when receipt is verified at amazon and apple
     */
    private void VerifyReceiptSuccessfulHander(Dictionary<string, object> iResult, object iSenderID)
    {

    }

    /// <summary>
    /// Receives the error code, the message, the result dictionary and the sender.
    /// </summary>
    private void VerifyReceiptFailedfulHander(string iErrorCode, string iErrorMessage, Dictionary<string, object> iResult, object iSenderID)
    {

    }

    /* 
     * IAP callback functions for iOS IAP
     */
    private void productListReceived(List<StoreKitProduct> allProducts)
    {

    }

    private void productListRequestFailed(string error)
    {

    }

    private void purchaseFailed(string error)
    {

    }

    private void purchaseCancelled(string error)
    {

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

    }

    public void TEST_VerifyIAPReceipt()
    {

    }


    /// <summary>
    /// Works from a product identifier and a base64 receipt string, not from a StoreKitTransaction.
    /// </summary>
    private void VerifyIAPReceipt(string iProductIdentifier, string iBase64EncodedTransactionReceipt)
    {

    }
}
