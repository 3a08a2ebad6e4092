using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plain string constants rather than an enum. The reward-type parameters below accept any string,
/// so passing these keeps names consistent.
/// </summary>
public sealed class EvtaZoRewardType
{
    public const string None = "none";
    public const string LikeFacebook = "like_facebook";
    public const string RateGame = "rate_game";
    public const string FollowTwitter = "follow_twitter";
    public const string CreateAccount = "create_account";
    public const string Tapjoy = "tapjoy";
    public const string FacebookInvite = "facebook_invite";
    public const string Kiip = "kiip";
    public const string CheckOutGames = "check_out_games";
    public const string InstantBattle = "instant_battle";
    public const string FreeScratchCard = "free_scratch_card";
}

public class AdsModel : MonoBehaviour 
{
    public delegate void NewDailyFreebiesUpdatedDelegate();
    /// <summary>
    /// One static slot, so only one AdsModel is reachable through it at a time.
    /// </summary>
    private static AdsModel sharedInstance;
    public static AdsModel instance
    {
        get { return sharedInstance; }
    }

    /// <summary>
    /// Null until assigned. Reading a missing key with the indexer throws, so use TryGetValue or
    /// ContainsKey.
    /// </summary>
    private Dictionary<string, int> evtaZoAdsDoneCount;
    /// <summary>
    /// A public field, so Unity serializes it and it can be set in the Inspector.
    /// </summary>
    public UnityEngine.GameObject TapjoyComPrefab;



    #region Awake / OnDestroy
    public int dailyCheckOutGamesCount;
    public int dailyScratchCardCount;

    public int dailyInstantBattleCount;
    private int sessionKillToShowAds;
    private int sessionKillCount;

    public int lastIGFRShownKillCount;

    private bool isFlurryVideoFetched;
    private bool isTapjoyVideoFetched;

    /// <summary>
    /// Whether a rewarded video can be played now.
    /// </summary>
    public bool isVideoReady
    {
        get { return isFlurryVideoFetched || isTapjoyVideoFetched; }
    }

    /// <summary>
    /// Static, so it outlives any one AdsModel. Subscribers should use += and -= because = replaces
    /// every other handler. Invoking it while it is null throws.
    /// </summary>
    public static NewDailyFreebiesUpdatedDelegate newDailyFreebiesUpdatedDelegate;

    /// <summary>
    /// Unity finds Awake, OnEnable, Start and OnDisable by name. Awake runs first, then OnEnable,
    /// then Start. Renaming any of them stops the call.
    /// </summary>
    void Awake()
    {
        sharedInstance = this;
    }

    void Start()
    {
    }

    /// <summary>
    /// Unity also calls this when the object is destroyed, not only when it is disabled.
    /// </summary>
    void OnDisable()
    {
    }

    public void Initialize(string iJSONString) {
    }

    void UpdateFlurryUserCookie()
    {
    }

    public void NewGameInstalled()
    {
    }

    #endregion

    #region menu displays check if there is a notification
    /// <summary>
    /// Private flags that only code inside this class can set.
    /// </summary>
    private bool needToCheckNotificationOnMenuClosed;
    #endregion

    #region rewarded video
    private bool needToRewardChartboost;
    #endregion
	#region OnEnable

    void OnEnable()
    {
    }
    #endregion
    #region Tapjoy
    #region TapjoyCom
    private bool tapjoyComShown;
    void InitTapjoy()
    {
    }

    void ShowTapjoyCom()
    {
    }

    void TapjoyComYesHandler(PanelScript iPanelScript)
    {
    }





    void TapjoyComNoHandler(PanelScript iPanelScript)
    {
    }

    #endregion
    #region Direct Play

    public void ShowTapjoyDirectPlay()
    {
    }

    public void FetchTapjoyVideoAd()
    {
    }
    #endregion
    #region Tapjoy Full Screen Listener
    public void FullScreenAdLoaded(string message)
    {
    }

    public void FullScreenAdError(string message)
    {
    }

    public void ViewOpened(string message)
    {
    }


    public void ViewClosed(string message)
    {
    }


    #endregion
    public void ShowTapjoyOfferWall()
    {
    }

    #endregion
    #region Chartboost

    void InitChartboost()
    {
    }

    #region Chartboost direct playable ads demo
    public void ShowChartboostAds(AdsType iAdsType)
    {
    }


    #region Chartboost callback functions
    void didCacheInterstitialEvent(string location)
    {
    }

    void didFailToCacheInterstitialEvent(string location)
    {
    }

    void didFinishInterstitialEvent(string reason)
    {
    }

    void didCacheMoreAppsEvent()
    {
    }

    void didFailToCacheMoreAppsEvent()
    {
    }

    void didFinishMoreAppsEvent(string reason)
    {
    }
    #endregion


    #endregion
    #endregion
    #region Flurry

    void InitFlurry()
    {
    }

    #region Flurry single video ad campaign
    public void ShowFlurryVideoAds()
    {
    }

    public void FetchFlurryVideo()
    {
    }

    #endregion

    #region Flurry Callback Functions

    //AdAvailableForSpace
    void adAvailableForSpaceEvent(string adSpace)
    {
    }

    //adnotavailableforspace
    void adNotAvailableForSpaceEvent(string adSpace)
    {
    }
    //SpaceDidReceiveAd
    void FlurrySpaceDidReceiveAdEvent(string iString)
    {
    }

    //space_didfailtoreceivead
    void FlurrySpaceDidFailToReceiveAdEvent(string iString)
    {
    }

    void FlurrySpaceDidDismissEvent(string iString)
    {
    }


    #endregion

    #endregion

    public void DoNextFreeCoinAds()
    {
    }

    public void DoNextFreeDiamondAds() {
    }

    public void SetDailyFreebieCountByServer(string iEvtaZoRewradType, int iNewCount) {
    }

    #region EvtaZo CP Free Reward Ads
    public void ShowEvtaZoAds(string iEvtaZoRewardType)
    {
    }

    public void IncrementEvtaZoAdsDoneCount(string iEvtaZoRewardType)
    {
    }

    public void ResetRateGameCount()
    {
    }

    #region Facebook Page
    public void ShowFacebookPage()
    {
    }
    #endregion
    #region Website
    public void ShowEvtaZoWebsite()
    {
    }
    #endregion
    void EvtaZoAdsAcceptedHandler(PanelScript iPanelScript)
    {
    }

    /// <summary>
    /// Coin and diamond amounts arrive as float.
    /// </summary>
    public void RewardPlayer(string iEvtaZoRewardType, float iCoinAmount, float iDiamondsAmount)
    {
	}

    public void RequestReward(string iEvtaZoRewardType)
    {
    }

    #region Callback functions
    void RequestRewardSuccessfulHander(Dictionary<string,object> iResult, object iSenderID)
    {
    }

    void RequestRewardFailedfulHander(string iErrorCode, string iErrorMessage, Dictionary<string,object> iResult, object iSenderID)
    {
    }
    #endregion

    void EvtaZoAdsAcceptedClosePanelHandler(bool iIsDiamonds, float iCount)
    {
    }

    void EvtaZoAdsAcceptedFailedHandler(string iErrorCode, string iErrorMessage, Dictionary<string,object> iResult, object iSenderID)
    {
    }


    void EvtaZoAdsRejectedHandler(PanelScript iPanelScript)
    {
    }
    #endregion

    public void CheckAndShowInGameFreeReward()
    {
    }

    public void DoInGameFreeReward()
    {
    }

    public void IgnoreInGameFreeReward()
    {
    }

    public void UpdateDailyFreebieCounts(bool iForced)
    {
    }

    #region Callback functions
    void UpdateDailyFreebieCountsSuccessfulHander(Dictionary<string,object> iResult, object iSenderID)
    {
    }

    void UpdateDailyFreebieCountsFailedfulHander(string iErrorCode, string iErrorMessage, Dictionary<string,object> iResult, object iSenderID)
    {
    }
    #endregion


    #region More Games/App
    public void OpenMoreGamesLink()
    {
        Application.OpenURL(GHConst.URL_MORE_GAMES);
    }

    public void OpenAppInAppStore()
    {
        Application.OpenURL(GHConst.URL_APP_STORE);
    }
    #endregion

    #region bossdeath check Instant Battle Rewards
    void BossDeathHandler(bool iIsDramaticKill, WeaponID iWeaponID, BodyPart iBodyPart, bool iHadCrown)
    {
    }
    #endregion
    #region call check methods
    void PlayerSyncedHandler(bool iFirstTimeSynced)
    {
    }

    void MainMenuStateChangedHandler(bool iIsMainMenuOpen) {
    }
    #endregion

    #region Kiip
    public void SaveKiipMoment() {
    }

    #region Kiip Session Listener
    void sessionFailedToStartEvent(string param) {
    }

    void sessionStartedEvent() {
    }
    #endregion

    #region Kiip Reward Listener
    void onSaveMomentFailedEvent(string param) {
    }

    void onSaveMomentFinishedEvent() {
    }
    #endregion

    #region Kiip Content Listener
    void onContentEvent(Kiip.Content content) {
    }

    void onSwarmEvent(string id) {
    }

    void onShowNotificationEvent() {
    }

    void onClickNotificationEvent() {
    }

    void onDismissNotificationEvent() {
    }

    void onShowModalEvent() {
    }

    void onDismissModalEvent() {
    }

    void onShowPoptartEvent() {
    }

    void onDismissPoptartEvent() {
    }
    #endregion
    #endregion
}
