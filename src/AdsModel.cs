/*
 * Runs the game's ads and reward tasks as one MonoBehaviour that other code reaches through
 * instance. A rewarded video plays through Flurry when one is fetched and allowed, otherwise as a
 * Chartboost interstitial. Either way the payout happens in a close callback through RewardVideo,
 * which reads isRewardingDiamonds as set by the DoNext methods. A reward task runs from a panel to
 * the accepted handler, then an external link, a server request and RewardPlayer, which raises the
 * per-type done counts that ToJSONString saves and Initialize restores. Boss deaths drive the free
 * reward button and may show an interstitial, and the first player sync fetches the daily freebie
 * counts.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// String keys for each reward task. The same value is the key in the done-count table and the
/// save, the suffix of the REWARD_TASK_ localization key, and the type sent with RequestReward. It
/// is also matched against the server's daily count keys.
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
    /// Set in Awake, so instance is null until this component has woken.
    /// </summary>
    private static AdsModel sharedInstance;
    public static AdsModel instance
    {
        get { return sharedInstance; }
    }

    /// <summary>
    /// Times each reward task type has paid out, keyed by EvtaZoRewardType value; a type with no
    /// entry counts as zero. It is created in Awake, so Initialize must run after Awake.
    /// </summary>
    private Dictionary<string, int> evtaZoAdsDoneCount;
    public UnityEngine.GameObject TapjoyComPrefab;



    #region Awake / OnDestroy
    /// <summary>
    /// The daily freebie counts are restored by Initialize, written by ToJSONString, and
    /// overwritten by the server through SetDailyFreebieCountByServer.
    /// </summary>
    public int dailyCheckOutGamesCount;
    public int dailyScratchCardCount;

    public int dailyInstantBattleCount;
    private int sessionKillToShowAds;
    /// <summary>
    /// Boss deaths in this run. It starts at 0, is raised only by BossDeathHandler and is not
    /// saved.
    /// </summary>
    private int sessionKillCount;

    /// <summary>
    /// The value of sessionKillCount when the free reward button last showed; the next showing
    /// waits until the gap since then reaches the required kill count.
    /// </summary>
    public int lastIGFRShownKillCount;

    /// <summary>
    /// Set by Flurry's availability callbacks and cleared when the video is shown, so the Flurry
    /// half of isVideoReady stays false until a new fetch reports back.
    /// </summary>
    private bool isFlurryVideoFetched;
    private bool isTapjoyVideoFetched;

    /// <summary>
    /// Whether a rewarded video can be played now.
    /// </summary>
    public bool isVideoReady
    {
        get { return (isFlurryVideoFetched && GameModel.instance.serverVars.canDoFlurryVideo) || isTapjoyVideoFetched; }
    }

    /// <summary>
    /// The Flurry ad space of the rewarded video and the Chartboost location of interstitials.
    /// </summary>
    private const string FLURRY_VIDEO_SPACE = "video";
    private const string CHARTBOOST_LOCATION = "Default";
    /// <summary>
    /// Kills between two in-game free rewards, once more for each one the player ignored.
    /// </summary>
    private const int IN_GAME_FREE_REWARD_KILL_COUNT = 10;
    /// <summary>
    /// Set by DoNextFreeCoinAds or DoNextFreeDiamondAds before a video shows, and read by
    /// RewardVideo only when the video closes. It keeps its value until the next DoNext call.
    /// </summary>
    private bool isRewardingDiamonds;
    /// <summary>
    /// Defaults to DateTime.MinValue, so the first UpdateDailyFreebieCounts call always reaches the
    /// server. It is set only on success, so after a failed request the next call retries the same
    /// day.
    /// </summary>
    private DateTime lastDailyFreebieUpdate;

    /// <summary>
    /// Static, so it outlives this component; it fires after all counts from a successful daily
    /// freebie update are stored.
    /// </summary>
    public static NewDailyFreebiesUpdatedDelegate newDailyFreebiesUpdatedDelegate;

    void Awake()
    {
        sharedInstance = this;
        evtaZoAdsDoneCount = new Dictionary<string, int>();
    }

    /// <summary>
    /// Runs after Awake, so instance and the count table already exist. InitChartboost reads
    /// GameModel.instance, which must be ready by then.
    /// </summary>
    void Start()
    {
        InitFlurry();
        InitChartboost();
    }

    /// <summary>
    /// Removes each handler that OnEnable adds. The events are static, so a handler left attached
    /// would keep calling this object after it is disabled.
    /// </summary>
    void OnDisable()
    {
        FlurryManager.adAvailableForSpaceEvent -= adAvailableForSpaceEvent;
        FlurryManager.adNotAvailableForSpaceEvent -= adNotAvailableForSpaceEvent;
        FlurryManager.spaceDidDismissEvent -= FlurrySpaceDidDismissEvent;
        ChartboostManager.didCacheInterstitialEvent -= didCacheInterstitialEvent;
        ChartboostManager.didFinishInterstitialEvent -= didFinishInterstitialEvent;
        WeaponManager.BossDeathDelegate -= BossDeathHandler;
        PlayerModel.playerSyncedDelegate -= PlayerSyncedHandler;
    }

    /// <summary>
    /// Restores how often each reward task was done and the day's freebie counts.
    /// </summary>
    public void Initialize(string iJSONString) {
        // When parsing yields null the method returns with nothing changed, keeping the counts
        // from Awake or from earlier calls.
        JsonData data = J.Parse(iJSONString);
        if (data == null)
            return;
        J.Decode(data, ref dailyCheckOutGamesCount, "dailyCheckOutGamesCount");
        J.Decode(data, ref dailyScratchCardCount, "dailyScratchCardCount");
        J.Decode(data, ref dailyInstantBattleCount, "dailyInstantBattleCount");
        // Each saved type overwrites its entry; types already in the table but absent from the
        // save keep their count.
        foreach (string rewardType in data["evtaZoAdsDoneCount"].Keys)
            evtaZoAdsDoneCount[rewardType] = (int)data["evtaZoAdsDoneCount"][rewardType];
    }

    /// <summary>
    /// The save string that Initialize reads.
    /// </summary>
    public string ToJSONString()
    {
        JsonData data = new JsonData();
        data["dailyCheckOutGamesCount"] = dailyCheckOutGamesCount;
        data["dailyScratchCardCount"] = dailyScratchCardCount;
        data["dailyInstantBattleCount"] = dailyInstantBattleCount;
        data["evtaZoAdsDoneCount"] = new JsonData();
        // Typed as an object even with no entries, so a save without done counts still writes an
        // object under this key for Initialize to iterate.
        data["evtaZoAdsDoneCount"].SetJsonType(JsonType.Object);
        foreach (KeyValuePair<string, int> doneCount in evtaZoAdsDoneCount)
            data["evtaZoAdsDoneCount"][doneCount.Key] = doneCount.Value;
        return data.ToJson();
    }

    void UpdateFlurryUserCookie()
    {
    }

    public void NewGameInstalled()
    {
    }

    #endregion

    #region menu displays check if there is a notification
    private bool needToCheckNotificationOnMenuClosed;
    #endregion

    #region rewarded video
    private bool needToRewardChartboost;
    #endregion
	#region OnEnable

    void OnEnable()
    {
        // Flurry availability and dismiss, Chartboost finish, boss deaths and player sync reach
        // this object only while it is enabled.
        FlurryManager.adAvailableForSpaceEvent += adAvailableForSpaceEvent;
        FlurryManager.adNotAvailableForSpaceEvent += adNotAvailableForSpaceEvent;
        FlurryManager.spaceDidDismissEvent += FlurrySpaceDidDismissEvent;
        ChartboostManager.didCacheInterstitialEvent += didCacheInterstitialEvent;
        ChartboostManager.didFinishInterstitialEvent += didFinishInterstitialEvent;
        WeaponManager.BossDeathDelegate += BossDeathHandler;
        PlayerModel.playerSyncedDelegate += PlayerSyncedHandler;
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

    /// <summary>
    /// Caches an interstitial, and shows one at the start when the server allows it.
    /// </summary>
    void InitChartboost()
    {
        // The interstitial is cached before anything can show it. The start-up show needs both the
        // server flag and a player level at or above levelToStartShowingAds; for example, level 19
        // against a threshold of 20 shows nothing.
        Chartboost.cacheInterstitial(CHARTBOOST_LOCATION);
        ServerVars serverVars = GameModel.instance.serverVars;
        if (serverVars.canShowStartUpAds && GameModel.instance.playerModel.playerInfo.level >= serverVars.levelToStartShowingAds)
            ShowChartboostAds(AdsType.INTERSTITIAL);
    }

    #region Chartboost direct playable ads demo
    /// <summary>
    /// A video shown through Chartboost pays its reward when it closes.
    /// </summary>
    public void ShowChartboostAds(AdsType iAdsType)
    {
        // More Apps returns before the reward flag is touched, so the flag keeps whatever an
        // earlier call set.
        if (iAdsType == AdsType.MORE_APPS)
        {
            Chartboost.showMoreApps();
            return;
        }
        // Video and interstitial both show the same location. Only this flag, read in
        // didFinishInterstitialEvent, makes the closing pay out.
        needToRewardChartboost = iAdsType == AdsType.VIDEO;
        Chartboost.showInterstitial(CHARTBOOST_LOCATION);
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
        // Pays before clearing the flag, and clears it whatever the close reason, so one show pays
        // at most once. Recaching readies the next interstitial.
        if (needToRewardChartboost)
            RewardVideo();
        needToRewardChartboost = false;
        Chartboost.cacheInterstitial(CHARTBOOST_LOCATION);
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
        FetchFlurryVideo();
    }

    #region Flurry single video ad campaign
    public void ShowFlurryVideoAds()
    {
        // Both conditions match the Flurry half of isVideoReady; if either fails, nothing is
        // shown.
        if (!isFlurryVideoFetched || !GameModel.instance.serverVars.canDoFlurryVideo)
            return;
        // Cleared before display, so a second call while this video plays returns early.
        isFlurryVideoFetched = false;
        FlurryAds.displayAdForSpace(FLURRY_VIDEO_SPACE);
    }

    public void FetchFlurryVideo()
    {
        FlurryAds.fetchAdForSpace(FLURRY_VIDEO_SPACE);
    }

    #endregion

    #region Flurry Callback Functions

    //AdAvailableForSpace
    void adAvailableForSpaceEvent(string adSpace)
    {
        // Any space's availability sets the flag, but FLURRY_VIDEO_SPACE is the only space fetched
        // here.
        isFlurryVideoFetched = true;
    }

    //adnotavailableforspace
    void adNotAvailableForSpaceEvent(string adSpace)
    {
        isFlurryVideoFetched = false;
    }
    //SpaceDidReceiveAd
    void FlurrySpaceDidReceiveAdEvent(string iString)
    {
    }

    //space_didfailtoreceivead
    void FlurrySpaceDidFailToReceiveAdEvent(string iString)
    {
    }

    /// <summary>
    /// The video was watched: it pays, and the next one is fetched.
    /// </summary>
    void FlurrySpaceDidDismissEvent(string iString)
    {
        // Pays on every dismiss, then fetches again so that adAvailableForSpaceEvent can mark the
        // next video ready.
        RewardVideo();
        FetchFlurryVideo();
    }

    /// <summary>
    /// A watched video pays the server's free coins, or its video diamonds when diamonds were asked for.
    /// </summary>
    void RewardVideo()
    {
        ServerVars serverVars = GameModel.instance.serverVars;
        // The currency is whatever the last DoNext call chose before the video was shown.
        if (isRewardingDiamonds)
            GameModel.instance.playerModel.AddDiamonds(serverVars.checkOutVideoReward, IncomeType.ADS);
        else
            GameModel.instance.playerModel.AddCoins(serverVars.freeCoinTaskRewardAmount, IncomeType.ADS);
    }


    #endregion

    #endregion

    /// <summary>
    /// Plays a rewarded video on the first network that has one: Flurry, else Chartboost.
    /// </summary>
    public void DoNextFreeCoinAds()
    {
        // Set before showing because the payout is decided only when the video closes.
        isRewardingDiamonds = false;
        // Takes the Flurry path whenever isVideoReady holds; ShowFlurryVideoAds then checks its
        // own Flurry conditions again.
        if (isVideoReady)
            ShowFlurryVideoAds();
        else
            ShowChartboostAds(AdsType.VIDEO);
    }

    public void DoNextFreeDiamondAds() {
        isRewardingDiamonds = true;
        if (isVideoReady)
            ShowFlurryVideoAds();
        else
            ShowChartboostAds(AdsType.VIDEO);
    }

    public void SetDailyFreebieCountByServer(string iEvtaZoRewradType, int iNewCount) {
        // Keys other than these three are ignored, so the server's answer may carry other entries.
        switch (iEvtaZoRewradType)
        {
            case EvtaZoRewardType.CheckOutGames: dailyCheckOutGamesCount = iNewCount; break;
            case EvtaZoRewardType.FreeScratchCard: dailyScratchCardCount = iNewCount; break;
            case EvtaZoRewardType.InstantBattle: dailyInstantBattleCount = iNewCount; break;
        }
    }

    #region EvtaZo CP Free Reward Ads
    /// <summary>
    /// Offers a reward task; the panel carries the task's type. Rating is offered a few times at most.
    /// </summary>
    public void ShowEvtaZoAds(string iEvtaZoRewardType)
    {
        int doneCount;
        // TryGetValue leaves doneCount at 0 for a type that has never paid.
        evtaZoAdsDoneCount.TryGetValue(iEvtaZoRewardType, out doneCount);
        // Only rate_game is capped. With MAX_RATE_GAME_COUNT at 3, an offer after three payouts
        // returns before any panel appears.
        if (iEvtaZoRewardType == EvtaZoRewardType.RateGame && doneCount >= GHConst.MAX_RATE_GAME_COUNT)
            return;
        // The body key is built from the type; for example, rate_game gives REWARD_TASK_RATE_GAME.
        PanelScript panel = HUD.instance.panelModel.ShowAlertPanel(Localization.Localize("REWARD_TASK_TITLE"),
            Localization.Localize("REWARD_TASK_" + iEvtaZoRewardType.ToUpperInvariant()),
            Localization.Localize("YES"), EvtaZoAdsAcceptedHandler, Localization.Localize("NO"), EvtaZoAdsRejectedHandler);
        // Set after the panel is created; EvtaZoAdsAcceptedHandler reads it back to learn which
        // task was accepted.
        panel.parameter1 = iEvtaZoRewardType;
    }

    public void IncrementEvtaZoAdsDoneCount(string iEvtaZoRewardType)
    {
        int doneCount;
        evtaZoAdsDoneCount.TryGetValue(iEvtaZoRewardType, out doneCount);
        // A type's first increment stores 1.
        evtaZoAdsDoneCount[iEvtaZoRewardType] = doneCount + 1;
    }

    public void ResetRateGameCount()
    {
    }

    #region Facebook Page
    public void ShowFacebookPage()
    {
        Application.OpenURL(GHConst.URL_FACEBOOK_PAGE);
    }
    #endregion
    #region Website
    public void ShowEvtaZoWebsite()
    {
        Application.OpenURL(GHConst.URL_WEBSITE);
    }
    #endregion
    /// <summary>
    /// The task's link opens, then the server is asked for its reward.
    /// </summary>
    void EvtaZoAdsAcceptedHandler(PanelScript iPanelScript)
    {
        string rewardType = (string)iPanelScript.parameter1;
        switch (rewardType)
        {
            case EvtaZoRewardType.LikeFacebook: ShowFacebookPage(); break;
            case EvtaZoRewardType.RateGame: OpenAppInAppStore(); break;
            case EvtaZoRewardType.FollowTwitter: Application.OpenURL(GHConst.URL_TWITTER); break;
            case EvtaZoRewardType.CheckOutGames: OpenMoreGamesLink(); break;
            // Any other type, such as create_account or tapjoy, opens the website.
            default: ShowEvtaZoWebsite(); break;
        }
        // The reward request follows the link for every type; whether anything is paid depends on
        // the server's answer.
        RequestReward(rewardType);
    }

    public void RewardPlayer(string iEvtaZoRewardType, float iCoinAmount, float iDiamondsAmount)
    {
        PlayerModel playerModel = GameModel.instance.playerModel;
        // Zero or negative amounts are skipped, but the done count below still rises, so an answer
        // that pays nothing still counts toward the rate_game cap.
        if (iCoinAmount > 0)
            playerModel.AddCoins(iCoinAmount, IncomeType.ADS);
        if (iDiamondsAmount > 0)
            playerModel.AddDiamonds(iDiamondsAmount, IncomeType.ADS);
        IncrementEvtaZoAdsDoneCount(iEvtaZoRewardType);
        // REWARD_TASK_PAID receives the coin amount as {0} and the diamond amount as {1}.
        HUD.instance.panelModel.ShowAlertPanel(Localization.Localize("REWARD_TASK_TITLE"),
            string.Format(Localization.Localize("REWARD_TASK_PAID"), iCoinAmount, iDiamondsAmount), Localization.Localize("YES"), null, null, null);
	}

    public void RequestReward(string iEvtaZoRewardType)
    {
        // The reward type is passed as the sender id, so the shared callbacks know which task they
        // answer.
        WebModel.instance.RequestReward(iEvtaZoRewardType, RequestRewardSuccessfulHander, RequestRewardFailedfulHander, iEvtaZoRewardType);
    }

    #region Callback functions
    void RequestRewardSuccessfulHander(Dictionary<string,object> iResult, object iSenderID)
    {
        // The coin and diamond fields are both read and converted to float; the sender id is the
        // reward type passed by RequestReward.
        RewardPlayer((string)iSenderID, Convert.ToSingle(iResult[WebModel.field_coins]), Convert.ToSingle(iResult[WebModel.field_diamonds]));
    }

    /// <summary>
    /// A reward already claimed says so; any other failure asks the player to try again later.
    /// </summary>
    void RequestRewardFailedfulHander(string iErrorCode, string iErrorMessage, Dictionary<string,object> iResult, object iSenderID)
    {
        // Only ERROR_CODE_REWARDS_CLAIMED selects the claimed text, and no failure changes the
        // done count.
        string key = iErrorCode == WebModel.ERROR_CODE_REWARDS_CLAIMED ? "REWARD_TASK_CLAIMED" : "REWARD_TASK_FAILED";
        HUD.instance.panelModel.ShowAlertPanel(Localization.Localize("REWARD_TASK_TITLE"), Localization.Localize(key), Localization.Localize("YES"), null, null, null);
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

    /// <summary>
    /// From the ads level on, with a video ready, the free reward button shows after enough kills
    /// since it last showed; each ignored one makes the wait longer.
    /// </summary>
    public void CheckAndShowInGameFreeReward()
    {
        PlayerInfo playerInfo = GameModel.instance.playerModel.playerInfo;
        ServerVars serverVars = GameModel.instance.serverVars;
        // Below the ads level, or with no video ready, the button stays hidden and
        // lastIGFRShownKillCount is unchanged.
        if (playerInfo.level < serverVars.levelToStartShowingAds || !isVideoReady)
            return;
        // The required gap is 10 times one more than the ignore count. With 2 ignored, 30 kills
        // must pass, so a button last shown at kill 5 shows again at sessionKillCount 35.
        if (sessionKillCount - lastIGFRShownKillCount < IN_GAME_FREE_REWARD_KILL_COUNT * (1 + playerInfo.inGameFreeRewardIgnoreCount))
            return;
        // Recorded before the button shows, so the next check measures from this kill.
        lastIGFRShownKillCount = sessionKillCount;
        HUD.instance.freeCoinText.Text = Localization.Localize("HUD_FREE_COINS");
        // Shows the same amount that RewardVideo pays for a coin video.
        HUD.instance.freeCoinAmountText.Text = Localization.FormatNumberCash(serverVars.freeCoinTaskRewardAmount);
        HUD.instance.ShowFreeCoinButton();
    }

    public void DoInGameFreeReward()
    {
        // Coins rather than diamonds, because the button advertises freeCoinTaskRewardAmount.
        DoNextFreeCoinAds();
    }

    public void IgnoreInGameFreeReward()
    {
    }

    /// <summary>
    /// Asks the server for today's freebie counts, once a day unless forced.
    /// </summary>
    public void UpdateDailyFreebieCounts(bool iForced)
    {
        // Compares local calendar dates, so a new day starts at local midnight; iForced skips the
        // check.
        if (!iForced && lastDailyFreebieUpdate.Date == DateTime.Now.Date)
            return;
        WebModel.instance.UpdateDailyFreebieCounts(UpdateDailyFreebieCountsSuccessfulHander, UpdateDailyFreebieCountsFailedfulHander, this);
    }

    #region Callback functions
    void UpdateDailyFreebieCountsSuccessfulHander(Dictionary<string,object> iResult, object iSenderID)
    {
        // Stamped before the counts are applied, so the once-a-day rule runs from this moment.
        lastDailyFreebieUpdate = DateTime.Now;
        // Each value goes through Convert.ToInt32 and each key is matched as a reward type.
        foreach (KeyValuePair<string, object> count in iResult)
            SetDailyFreebieCountByServer(count.Key, Convert.ToInt32(count.Value));
        // Fires only after every count from this answer is stored.
        if (newDailyFreebiesUpdatedDelegate != null)
            newDailyFreebiesUpdatedDelegate();
    }

    void UpdateDailyFreebieCountsFailedfulHander(string iErrorCode, string iErrorMessage, Dictionary<string,object> iResult, object iSenderID)
    {
        // Only logged; lastDailyFreebieUpdate stays unchanged, so a later call retries.
        Debug.Log("Daily freebie counts failed: " + iErrorCode + " " + iErrorMessage);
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
    /// <summary>
    /// A free reward button left unpressed until the next kill counts as ignored. From the ads
    /// level on, a boss death shows an interstitial by the server's chance when the server allows it.
    /// </summary>
    void BossDeathHandler(bool iIsDramaticKill, WeaponID iWeaponID, BodyPart iBodyPart, bool iHadCrown)
    {
        // A button still showing at the next boss death is hidden as ignored before the kill is
        // counted, so the check just below already sees the result.
        if (HUD.instance.freeCoinButton.gameObject.activeSelf)
            HUD.instance.HideAndIgnoreFreeCoinButton();
        sessionKillCount++;
        CheckAndShowInGameFreeReward();

        ServerVars serverVars = GameModel.instance.serverVars;
        // Random.value is drawn between 0 and 1, so a bossDeathAdsChance of 0.25 shows an
        // interstitial on about one boss death in four, and a chance of 0 never does. It goes
        // through the interstitial path, so it pays no reward.
        if (serverVars.canShowBossDeathVideo && GameModel.instance.playerModel.playerInfo.level >= serverVars.levelToStartShowingAds
            && UnityEngine.Random.value < serverVars.bossDeathAdsChance)
            ShowChartboostAds(AdsType.INTERSTITIAL);
    }
    #endregion
    #region call check methods
    void PlayerSyncedHandler(bool iFirstTimeSynced)
    {
        // Only the first sync asks, and it does not force the request, so the once-a-day rule
        // still applies.
        if (iFirstTimeSynced)
            UpdateDailyFreebieCounts(false);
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
