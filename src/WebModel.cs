/*
 * Builds request parameters for each game-server endpoint and hands them to ConnectionManager,
 * adapting its callbacks to the caller's success and failure delegates. Awake must run before use:
 * it publishes the component through the static instance property and copies the app version and
 * device type into the static link parameters. Public calls pass through a chain of OpenGHURL
 * overloads, which set the append-URL-parameter and force-refresh flags to true before building
 * the request node. Results come back with the sender ID the caller supplied, or an empty string
 * for calls that take none.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.Security.Cryptography;
using ThePortal;

/// <summary>
/// Client-side wrapper for the game server's endpoints. Every public call ends in OpenGHURL, which
/// queues a EvtaZoRequestNode on ConnectionManager. Either handler may be null, and a null handler
/// is skipped.
/// </summary>
public class WebModel : MonoBehaviour {
	/// <summary>
	/// Static, so they can be read without the instance; version and device type stay null until a
	/// WebModel has run Awake.
	/// </summary>
	public static string link_param_version = null;
	public static string link_param_force_refresh = null;
	public static string link_param_device_type = null;

	public static string ERROR_CODE_UNKNOWN = "ERR_100001";
	public static string ERROR_CODE_NEED_TO_UPDATE = "ERR_100002";
	public static string ERROR_CODE_REWARDS_CLAIMED = "ERR_5002";
	
	public static string field_error_response = "error_response";
	public static string field_http_code = "http_code";
	public static string field_error_message = "error_message";
	
	/// <summary>
	/// Key names for the receipt-verification request bodies built below; changing a value changes
	/// the field name placed in the request data.
	/// </summary>
	public static string field_receipt = "receipt";
	public static string field_product_id = "product_id";
	public static string field_verification_result = "verification_result";
	public static string field_user_id = "user_id";
	public static string field_data = "data";
	public static string field_signature = "signature";
	public static string field_testing = "testing";
	
	//new inapp purchase
	public static string field_ads_type = "ads_type";
	public static string field_reward_type = "reward_type";
	public static string field_coins = "coins";
	public static string field_diamonds = "diamonds";
	public static string field_device_id = "device_id";
	/// <summary>
	/// Assigned in Awake, so instance is null before any WebModel has awoken, and the last one to
	/// awaken replaces any earlier one.
	/// </summary>
	private static WebModel sharedInstance;
	public static WebModel instance
	{
		get { return sharedInstance; }
	}
	public static UTF8Encoding webEncode = new UTF8Encoding();
	/// <summary>
	/// Success handlers receive the parsed result plus the sender ID that was passed into the
	/// request.
	/// </summary>
	public delegate void ConnectionSuccessfulDelegate (Dictionary<string, object> iResult, object iSenderID);
	/// <summary>
	/// Read by CheckAndPromptNeedToConnectToGHServerYesHandler at the moment it runs; reassigning
	/// these afterwards does not affect a check already queued.
	/// </summary>
	public ConnectionSuccessfulDelegate connectionSuccessfulDelegate;
	/// <summary>
	/// Failure handlers get the error code and message first and the result third; the adapters in
	/// OpenGHURL reorder the node's result-first arguments to fit this order.
	/// </summary>
	public delegate void ConnectionFailedDelegate (string iErrorCode, string iErrorMessage, Dictionary<string, object> iResult, object iSenderID);
	public ConnectionFailedDelegate connectionFailedDelegate;
	void Awake () {
		sharedInstance = this;
		link_param_version = GameModel.appVersion;
		link_param_device_type = GameModel.deviceType.ToString();
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SyncPlayerModel(ConnectionSuccessfulDelegate iConnectionSuccessfulHandler, ConnectionFailedDelegate iConnectionFailedHandler, object iSenderID)
	{
		OpenGHURL( iConnectionSuccessfulHandler, iConnectionFailedHandler, GHConst.URL_SERVER_DATA, null, ConnectionType.POST, iSenderID);
	}
	
	public void UpdateDailyFreebieCounts(ConnectionSuccessfulDelegate iConnectionSuccessfulHandler, ConnectionFailedDelegate iConnectionFailedHandler, object iSenderID)
	{
		OpenGHURL( iConnectionSuccessfulHandler, iConnectionFailedHandler, GHConst.URL_DAILY_FREEBIE_COUNTS, null, ConnectionType.POST, iSenderID);
	}
	
	public void RequestReward(string iEvtaZoRewardType, ConnectionSuccessfulDelegate iConnectionSuccessfulHandler, ConnectionFailedDelegate iConnectionFailedHandler, object iSenderID)
	{
		Hashtable lHashTable = new Hashtable();
		// The reward type goes into the body under the key "type" exactly as given; nothing here
		// checks it.
		lHashTable["type"] = iEvtaZoRewardType;
		OpenGHURL( iConnectionSuccessfulHandler, iConnectionFailedHandler, GHConst.URL_REQUEST_REWARD, lHashTable, ConnectionType.POST, iSenderID);
	}
	
	public void SyncServerVars(ConnectionSuccessfulDelegate iConnectionSuccessfulHandler, ConnectionFailedDelegate iConnectionFailedHandler)
	{
		// This call takes no sender ID, so an empty string is what both handlers receive as the
		// sender.
		OpenGHURL( iConnectionSuccessfulHandler, iConnectionFailedHandler, GHConst.URL_SYNC_SERVER_VARS, null, ConnectionType.POST, "");
	}
	
    public void LogCustomerService(ConnectionSuccessfulDelegate iConnectionSuccessfulHandler, ConnectionFailedDelegate iConnectionFailedHandler)
	{
		Hashtable logCustomerServiceHT = new Hashtable();
		// Fixed action value; callers cannot vary it.
		logCustomerServiceHT["action"] = "customer_service_opened_from_in_app_message";
		OpenGHURL( iConnectionSuccessfulHandler, iConnectionFailedHandler, GHConst.URL_LOG_CUSTOMER_SERVICE, logCustomerServiceHT, ConnectionType.POST, "");
	}
	
	public void SendNewAdvertisingID(string iNewID, ConnectionSuccessfulDelegate iConnectionSuccessfulHandler, ConnectionFailedDelegate iConnectionFailedHandler, object iSenderID)
	{
		Hashtable lHashTable = new Hashtable();
		lHashTable["new_advertising_id"] = iNewID;
		OpenGHURL( iConnectionSuccessfulHandler, iConnectionFailedHandler, GHConst.URL_AD_ID_CHANGED_WEB, lHashTable, ConnectionType.POST, iSenderID);
	}
	
	public void GetUnreadNotifications(ConnectionSuccessfulDelegate iConnectionSuccessfulHandler, ConnectionFailedDelegate iConnectionFailedHandler)
	{
		OpenGHURL( iConnectionSuccessfulHandler, iConnectionFailedHandler, GHConst.URL_GET_NOTIFICATIONS, null, ConnectionType.POST, "");
	}

	void CheckAndPromptNeedToConnectToGHServerYesHandler(PanelScript iPanelScript)
	{
		// Passes this WebModel as the sender ID, so the handlers receive the component itself
		// rather than a caller-supplied object.
		OpenGHURL( connectionSuccessfulDelegate, connectionFailedDelegate, GHConst.URL_SERVER_CHECK, null, ConnectionType.POST, this);
	}
	
	public void GetServerTime (ConnectionSuccessfulDelegate iConnectionSuccessfulHandler, ConnectionFailedDelegate iConnectionFailedHandler)
	{
		OpenGHURL( iConnectionSuccessfulHandler, iConnectionFailedHandler, GHConst.URL_GET_SERVER_TIME, null, ConnectionType.POST, "");
	}
	
  	public void VerifyReceiptIOS(string iRecipt, string iProductID, string iUserID, string iData, string iSignature, int iTesting, ConnectionSuccessfulDelegate iConnectionSuccessfulHandler, ConnectionFailedDelegate iConnectionFailedHandler, object iSenderID)
	{
		Hashtable verifyPurchaseHashtable = new Hashtable();
		verifyPurchaseHashtable[field_receipt] = iRecipt;
		verifyPurchaseHashtable[field_product_id] = iProductID;
		verifyPurchaseHashtable[field_user_id] = iUserID;
		// Stored as a boxed int in the table, so whatever serialises the request receives a number
		// rather than a bool.
		verifyPurchaseHashtable[field_testing] = iTesting;
		OpenGHURL( iConnectionSuccessfulHandler, iConnectionFailedHandler, GHConst.URL_VERIFY_RECEIPT_IOS, verifyPurchaseHashtable, ConnectionType.POST, iSenderID);
	}
	
	public void VerifyReceiptAndroid(string iRecipt, string iProductID, string iUserID, string iData, string iSignature, int iTesting, ConnectionSuccessfulDelegate iConnectionSuccessfulHandler, ConnectionFailedDelegate iConnectionFailedHandler, object iSenderID)
	{
		Hashtable verifyPurchaseHashtable = new Hashtable();
		// Same keys as the iOS and Amazon bodies, plus the data and signature fields.
		verifyPurchaseHashtable[field_receipt] = iRecipt;
		verifyPurchaseHashtable[field_product_id] = iProductID;
		verifyPurchaseHashtable[field_user_id] = iUserID;
		verifyPurchaseHashtable[field_data] = iData;
		verifyPurchaseHashtable[field_signature] = iSignature;
		verifyPurchaseHashtable[field_testing] = iTesting;
		OpenGHURL( iConnectionSuccessfulHandler, iConnectionFailedHandler, GHConst.URL_VERIFY_RECEIPT_ANDROID, verifyPurchaseHashtable, ConnectionType.POST, iSenderID);
	}
	
	public void VerifyReceiptAmazon(string iRecipt, string iProductID, string iUserID, string iData, string iSignature, int iTesting, ConnectionSuccessfulDelegate iConnectionSuccessfulHandler, ConnectionFailedDelegate iConnectionFailedHandler, object iSenderID)
	{
		Hashtable verifyPurchaseHashtable = new Hashtable();
		verifyPurchaseHashtable[field_receipt] = iRecipt;
		verifyPurchaseHashtable[field_product_id] = iProductID;
		verifyPurchaseHashtable[field_user_id] = iUserID;
		verifyPurchaseHashtable[field_testing] = iTesting;
		OpenGHURL( iConnectionSuccessfulHandler, iConnectionFailedHandler, GHConst.URL_VERIFY_RECEIPT_AMAZON, verifyPurchaseHashtable, ConnectionType.POST, iSenderID);
	}
	
	void OpenGHURL(ConnectionSuccessfulDelegate iConnectionSuccessfulHandler, ConnectionFailedDelegate iConnectionFailedHandler, string iURL, Hashtable iRequestData, ConnectionType iConnectionType, object iSenderID)
	{
        // Sets force-refresh to true; every public method in this class enters the chain here.
        OpenGHURL(true, iConnectionSuccessfulHandler, iConnectionFailedHandler, iURL, iRequestData, iConnectionType, iSenderID);
	}

	void OpenGHURL(bool iForceRefresh, ConnectionSuccessfulDelegate iConnectionSuccessfulHandler, ConnectionFailedDelegate iConnectionFailedHandler, string iURL, Hashtable iRequestData, ConnectionType iConnectionType, object iSenderID)
	{
        // Sets the append-URL-parameter flag to true before the final overload builds the node.
        OpenGHURL(true, iForceRefresh, iConnectionSuccessfulHandler, iConnectionFailedHandler, iURL, iRequestData, iConnectionType, iSenderID);
	}

	void OpenGHURL(bool iAppendUrlParam, bool iForceRefresh, ConnectionSuccessfulDelegate iConnectionSuccessfulHandler, ConnectionFailedDelegate iConnectionFailedHandler, string iURL, Hashtable iRequestData, ConnectionType iConnectionType, object iSenderID)
	{
        // The node's callbacks are wrapped in anonymous methods that ignore the node's own
        // trailing object argument and pass the captured iSenderID instead, so handlers always
        // receive the sender ID given here. The same iSenderID is also handed to the node as its
        // last constructor argument.
        ConnectionManager.Instance.RequestConnection(
            new EvtaZoRequestNode(iConnectionType, iURL, iRequestData, iAppendUrlParam, iForceRefresh, 
            delegate(Dictionary<string, object> iResult, object samePromo)
            {
                if (iConnectionSuccessfulHandler != null)
                {
                    iConnectionSuccessfulHandler(iResult, iSenderID);
                }
            },
            delegate(Dictionary<string, object> iResult, string iErrorCode, string iErrorMessage, object samePromo)
            {
                if (iConnectionFailedHandler != null)
                {
                    iConnectionFailedHandler(iErrorCode, iErrorMessage, iResult, iSenderID);
                }
            },
            iSenderID));
	}

	/// <summary>
	/// The delay runs as a coroutine on this component, so the request is never queued if its
	/// GameObject is deactivated or destroyed before iDelay elapses.
	/// </summary>
	void OpenGHURL_Delayed(float iDelay, ConnectionSuccessfulDelegate iConnectionSuccessfulHandler, ConnectionFailedDelegate iConnectionFailedHandler, string iURL, Hashtable iRequestData, ConnectionType iConnectionType, object iSenderID)
	{
		StartCoroutine(DoOpenGHURL(iDelay, iConnectionSuccessfulHandler, iConnectionFailedHandler, iURL, iRequestData, iConnectionType, iSenderID));
	}

	IEnumerator DoOpenGHURL(float iDelay, ConnectionSuccessfulDelegate iConnectionSuccessfulHandler, ConnectionFailedDelegate iConnectionFailedHandler, string iURL, Hashtable iRequestData, ConnectionType iConnectionType, object iSenderID)
	{
        yield return new WaitForSeconds(iDelay);
        // Builds the same node as the final OpenGHURL overload, with both flags fixed to true; any
        // change to the callback adapters should be mirrored in both places.
        ConnectionManager.Instance.RequestConnection(
            new EvtaZoRequestNode(iConnectionType, iURL, iRequestData, true, true,
            delegate(Dictionary<string, object> iResult, object samePromo)
            {
                if (iConnectionSuccessfulHandler != null)
                {
                    iConnectionSuccessfulHandler(iResult, iSenderID);
                }
            },
            delegate(Dictionary<string, object> iResult, string iErrorCode, string iErrorMessage, object samePromo)
            {
                if (iConnectionFailedHandler != null)
                {
                    iConnectionFailedHandler(iErrorCode, iErrorMessage, iResult, iSenderID);
                }
            },
            iSenderID));
	}
}
