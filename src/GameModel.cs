/*
 * Holds global game state on a Unity component. Static fields classify the device and screen,
 * carry build and test flags, and keep audio and language settings, so every GameModel shares them
 * and they can be reached without an instance. Static delegates let UI code subscribe to changes
 * in coins, diamonds, hearts, language and server connection. Instance properties hold the
 * sub-models for weapons, player, stages, saving, bosses, objectives, narrator, skins, server
 * values and instant battles. They also hold arrays of weapon, part and stage IDs and the load
 * flags.
 */
using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// Master game data model
/// </summary>
public class GameModel : MonoBehaviour
{
    #region Screen Types
    /// <summary>
    /// All three start as UNKNOWN, and code that reads them before they are set sees that value.
    /// </summary>
    public static DeviceType deviceType       = DeviceType.UNKNOWN;
    public static ScreenRatio screenRatio     = ScreenRatio.UNKNOWN;
    public static ScreenRatioHUD screenRatioHUD = ScreenRatioHUD.UNKNOWN;
    #endregion

    #region Testing Flags
    public static bool isTestMode              = false;        // are we in test mode?
    public static bool isRatedR                = false;        // are we in rated R mode
    public static bool isWeaponBalanceMode     = false;        // are we in weapon balance testing mode
    public static bool isAmazonAppStore        = false;        // is this an Amazon App Store build
    public static string appVersion            = "";           // this should match the bundle version in PlayerSettings
    public static bool needToLog               = false;        // print debug info to file
    public static bool isPreReleaseBuild       = false;        // is this pre-release demo build
    /// <summary>
    /// Unlike the flags above, this is an instance field, so each GameModel keeps its own count
    /// starting at 0.
    /// </summary>
    public int sessionKillCount                = 0;            // debug info: # of boss killed
    #endregion

    #region Misc.
    /// <summary>
    /// Private static: only GameModel code can read or change these settings, and one value is
    /// shared across all instances.
    /// </summary>
    private static bool isMuteGame             = false;        // mute game
    private static float theBossVoiceVolume    = 1.0f;         // boss taunt SFX volume
    private static bool theBossTalkBubbleIsOn  = true;         // show/hide in-game boss dialog
    private static Language theLanguage        = Language.EN;  // the selected language in the game
    /// <summary>
    /// Instance field starting false, so each new GameModel begins unchecked.
    /// </summary>
    private bool promotionChecked              = false;        // once true, don't run the marketing & promotion system again until next launch
    public static bool showLockedCustomizationPanel = false;   // true when locked player customization item is selected in RoomCustomization scene
    #endregion

    public FontModel fontModel;
    public static bool canDoFading = false;

    // handle quit threshold for Androids since they all have a backup button that could accidentally trigger it
    public static bool canShowQuitAlert = false;

    // UI related delegate event
    public delegate void UpdateCoinsDelegate(float iCoinAmount);
    /// <summary>
    /// Static multicast delegates: handlers added with += stay until they are removed with -=.
    /// Invoking one that has no handlers throws NullReferenceException, so check for null first.
    /// Coins and diamonds pass a float amount, and hearts pass an int.
    /// </summary>
    public static UpdateCoinsDelegate updateCoinsDelegate;

    public delegate void UpdateDiamondsDelegate(float iDiamondAmount);
    public static UpdateDiamondsDelegate updateDiamondsDelegate;

    public delegate void UpdateHeartsDelegate(int iHeartAmount);
    public static UpdateHeartsDelegate updateHeartsDelegate;

    public delegate void ChangedLanguageDelegate(Language iLanguage);
    public static ChangedLanguageDelegate changedLanguageDelegate;

    public delegate void GHConnectionStateChangedDelegate(bool iIsConnected);
    public static GHConnectionStateChangedDelegate gHConnectionStateChangedDelegate;

    private int serverTimeRequestCount = 0;
    /// <summary>
    /// Despite their constant-style names, these are mutable instance fields rather than const: a
    /// cap of 3 requests and 5 seconds of latency.
    /// </summary>
    private int MAX_SERVER_TIME_REQUEST_COUNT = 3;
    private double MAX_SERVER_TIME_REQUEST_LATENCY = 5; // Seconds

    /// <summary>
    /// Public field, so any code can change it without gHConnectionStateChangedDelegate being
    /// raised.
    /// </summary>
    public bool isConnectedToGHServer = false;
    /// <summary>
    /// The gradient material that skinned weapon sprites copy.
    /// </summary>
    public Material gradientMatPrefab;
    private bool willUnloadUnusedAssetSoon = false;

    /// <summary>
    /// Private static reference, null until assigned, and only GameModel code can set it.
    /// </summary>
    private static GameModel sharedInstance = null;
    public static GameModel instance
    {
        get { return sharedInstance; }
    }

    /// <summary>
    /// The game's language; setting it tells changedLanguageDelegate's listeners.
    /// </summary>
    public static Language language
    {
        get { return theLanguage; }
        set
        {
            theLanguage = value;
            if (changedLanguageDelegate != null)
                changedLanguageDelegate(value);
        }
    }

    /// <summary>
    /// Off until the options panel's push toggle turns it on; kept over a restart.
    /// </summary>
    private static bool mAllowNotification;
    public static bool allowNotification
    {
        get { return mAllowNotification; }
        set { mAllowNotification = value; }
    }

    /// <summary>
    /// The sound setting; setting it mutes or unmutes the sound manager's sounds.
    /// </summary>
    public static bool isMuted
    {
        get { return isMuteGame; }
        set
        {
            isMuteGame = value;
            if (SoundManager.instance != null)
                SoundManager.instance.SetSoundMute(value);
        }
    }

    public static float bossVoiceVolume
    {
        get { return theBossVoiceVolume; }
        set { theBossVoiceVolume = value; }
    }

    public static bool bossTalkBubbleIsOn
    {
        get { return theBossTalkBubbleIsOn; }
        set { theBossTalkBubbleIsOn = value; }
    }

    /// <summary>
    /// How hard the weapons that fight back (the flying bird) are.
    /// </summary>
    public static Difficulty difficulty = Difficulty.NORMAL;
    public static bool noStageLoading;
    public static bool isPaused { get; private set; }

    public static void PauseGame(bool iPause = true)
    {
        isPaused = iPause;
    }

    #region Models
    /// <summary>
    /// Sub-model references start null. These setters are protected so a subclass may assign them,
    /// while serverVars and instantBattleModel have private setters.
    /// </summary>
    private WeaponModel mWeaponModel;
    public WeaponModel weaponModel
    {
        get { return mWeaponModel; }
        protected set { mWeaponModel = value; }
    }

    private PlayerModel mPlayerModel;
    public PlayerModel playerModel
    {
        get { return mPlayerModel; }
        protected set { mPlayerModel = value; }
    }

    private StageModel mStageModel;
    public StageModel stageModel
    {
        get { return mStageModel; }
        protected set { mStageModel = value; }
    }

    private SaveModel mSaveModel;
    public SaveModel saveModel
    {
        get { return mSaveModel; }
        protected set { mSaveModel = value; }
    }

    private BossModel mBossModel;
    public BossModel bossModel
    {
        get { return mBossModel; }
        protected set { mBossModel = value; }
    }

    private ObjectiveModel mObjectiveModel;
    public ObjectiveModel objectiveModel
    {
        get { return mObjectiveModel; }
        protected set { mObjectiveModel = value; }
    }

    private NarratorModel mNarratorModel;
    public NarratorModel narratorModel
    {
        get { return mNarratorModel; }
        protected set { mNarratorModel = value; }
    }

    private SkinModel mSkinModel;
    public SkinModel skinModel
    {
        get { return mSkinModel; }
        protected set { mSkinModel = value; }
    }

    private ServerVars mServerVars;
    public ServerVars serverVars {
        get { return mServerVars; }
        private set { mServerVars = value; }
    }

    private InstantBattleModel mInstantBattleModel;
    public InstantBattleModel instantBattleModel {
        get { return mInstantBattleModel; }
        private set { mInstantBattleModel = value; }
    }
    #endregion

    #region Arrays of Enum IDs
    private WeaponID[] mAllWeaponIDs;
    /// <summary>
    /// The getter returns the array itself, so callers can overwrite elements even though only this
    /// class can replace the array.
    /// </summary>
    public WeaponID[] allWeaponIDs {
        get { return mAllWeaponIDs; }
        private set { mAllWeaponIDs = value; }
    }

    private WeaponPartID[] mAllWeaponPartIDs;
    public WeaponPartID[] allWeaponPartIDs {
        get { return mAllWeaponPartIDs; }
        private set { mAllWeaponPartIDs = value; }
    }

    private StageID[] mAllStageIDs;
    public StageID[] allStageIDs {
        get { return mAllStageIDs; }
        private set { mAllStageIDs = value; }
    }
    #endregion

    private bool mIsNewGame = false;
    public bool isNewGame {
        get { return mIsNewGame; }
        private set { mIsNewGame = value; }
    }

    private bool mIsGameLoaded = false;
    public bool isGameLoaded {
        get { return mIsGameLoaded; }
        private set { mIsGameLoaded = value; }
    }

    /// <summary>
    /// Starts at 1.0f and has a private setter, so only GameModel can change the rate.
    /// </summary>
    private float mCoinEarnRate = 1.0f;
    public float coinEarnRate {
        get { return mCoinEarnRate; }
        private set { mCoinEarnRate = value; }
    }

    /// <summary>
    /// The game's start: classifies the screen, fills the ID arrays and counts, creates the
    /// sub-models on this object and loads the save file, or starts a new game when there is none;
    /// then the timer, the sound manager with the saved sound settings, and the HUD with its panels.
    /// </summary>
    private void Awake()
    {
        sharedInstance = this;
        ClassifyScreen();

        allWeaponIDs = (WeaponID[])Enum.GetValues(typeof(WeaponID));
        allWeaponPartIDs = (WeaponPartID[])Enum.GetValues(typeof(WeaponPartID));
        allStageIDs = (StageID[])Enum.GetValues(typeof(StageID));
        GHConst.WEAPON_ID_COUNT = allWeaponIDs.Length;
        GHConst.WEAPON_PART_ID_COUNT = allWeaponPartIDs.Length;
        GHConst.STAGE_ID_COUNT = allStageIDs.Length;

        new GameObject("StatsModel").AddComponent<StatsModel>();
        serverVars = gameObject.AddComponent<ServerVars>();
        playerModel = gameObject.AddComponent<PlayerModel>();
        saveModel = gameObject.AddComponent<SaveModel>();
        gameObject.AddComponent<GHEncryption>();
        fontModel = gameObject.AddComponent<FontModel>();
        gameObject.AddComponent<AdsModel>();
        gradientMatPrefab = (Material)Resources.Load(GHConst.RES_MISC + "GradientMaterial", typeof(Material));
        weaponModel = gameObject.AddComponent<WeaponModel>();
        skinModel = gameObject.AddComponent<SkinModel>();
        gameObject.AddComponent<WebModel>();
        instantBattleModel = gameObject.AddComponent<InstantBattleModel>();
        gameObject.AddComponent<IAPModel>().fundingPanelPrefab = (GameObject)Resources.Load("Prefabs/FundingPanel");
        bossModel = gameObject.AddComponent<BossModel>();
        stageModel = gameObject.AddComponent<StageModel>();
        objectiveModel = gameObject.AddComponent<ObjectiveModel>();
        narratorModel = gameObject.AddComponent<NarratorModel>();

        saveModel.LoadGame();
        isNewGame = saveModel.saveCount == 0;
        // A new player plays with the weapon the catalog gives for free, and so does one whose saved weapon has nothing in play.
        if (isNewGame || !WeaponManagerHandler.HasWeaponManager(playerModel.playerInfo.lastSelectedWeapon))
            playerModel.playerInfo.lastSelectedWeapon = weaponModel.allWeaponInfo.Values.First(iWeapon => iWeapon.isUnlocked && WeaponManagerHandler.HasWeaponManager(iWeapon.weaponID)).weaponID;
        isGameLoaded = true;

        Instantiate(Resources.Load("Prefabs/Timing"));
        Instantiate(Resources.Load("Prefabs/SoundManager"));
        isMuted = PlayerPrefs.GetInt("Sound", 1) != 1;
        bossVoiceVolume = PlayerPrefs.GetInt("BossVoice", 1) == 1 ? 1f : 0f;
        bossTalkBubbleIsOn = PlayerPrefs.GetInt("BossTalkBubble", 1) == 1;
        allowNotification = PlayerPrefs.GetInt("Push", 0) == 1;
        language = (Language)PlayerPrefs.GetInt("Language", (int)Language.EN);
        Instantiate(Resources.Load("Prefabs/HUD")).name = "HUD";
        new GameObject("EveryplayManager").AddComponent<EveryplayManager>();
        Instantiate(Resources.Load("Prefabs/BossHandler"));
        Instantiate(Resources.Load("Prefabs/GameView"));
        Instantiate(Resources.Load("Prefabs/WeaponManagerHandler"));
        Instantiate(Resources.Load("Prefabs/StageHandler"));

        PlayerInfo player = playerModel.playerInfo;
        Debug.Log((isNewGame ? "New game" : "Loaded save " + saveModel.saveCount) + ": level " + player.level + ", xp " + player.xp
                  + ", coins " + player.coins + ", diamonds " + player.diamonds + ", hearts " + player.revives);
    }

    private void Start()
    {
        RequestServerTime();
    }

    /// <summary>
    /// Asks the server for its time; an answer slower than the latency cap is asked again, up to
    /// the request cap. The difference to the device's clock is kept as the device offset.
    /// </summary>
    private void RequestServerTime()
    {
        serverTimeRequestCount++;
        serverTimeRequestedAt = DateTime.UtcNow;
        WebModel.instance.GetServerTime(GetServerTimeSuccessfulHandler, GetServerTimeFailedHandler);
    }

    private DateTime serverTimeRequestedAt;

    private void GetServerTimeSuccessfulHandler(System.Collections.Generic.Dictionary<string, object> iResult, object iSenderID)
    {
        DateTime now = DateTime.UtcNow;
        if ((now - serverTimeRequestedAt).TotalSeconds > MAX_SERVER_TIME_REQUEST_LATENCY && serverTimeRequestCount < MAX_SERVER_TIME_REQUEST_COUNT)
        {
            RequestServerTime();
            return;
        }
        playerModel.playerInfo.UpdateDeviceTimeOffset(new DateTime(Convert.ToInt64(iResult["server_time"]), DateTimeKind.Utc) - now);
        SetConnectedToGHServer(true);
    }

    private void GetServerTimeFailedHandler(string iErrorCode, string iErrorMessage, System.Collections.Generic.Dictionary<string, object> iResult, object iSenderID)
    {
        if (serverTimeRequestCount < MAX_SERVER_TIME_REQUEST_COUNT)
            RequestServerTime();
        else
            SetConnectedToGHServer(false);
    }

    private void SetConnectedToGHServer(bool iIsConnected)
    {
        isConnectedToGHServer = iIsConnected;
        if (gHConnectionStateChangedDelegate != null)
            gHConnectionStateChangedDelegate(iIsConnected);
    }

    /// <summary>
    /// Retina-sized screens.
    /// </summary>
    public static bool IsHDDevice()
    {
        return deviceType == DeviceType.IPHONE_HD || deviceType == DeviceType.IPAD_HD;
    }

    private const float WIDE_ASPECT_RATIO = 16.0f / 9.0f;

    /// <summary>
    /// Sorts the screen into iPad (4:3), iPhone (3:2) or wide (16:9), whichever its landscape aspect
    /// ratio is nearest; a retina-sized screen counts as HD.
    /// </summary>
    private void ClassifyScreen()
    {
        float longSide = Mathf.Max(Screen.width, Screen.height);
        float aspect = longSide / Mathf.Min(Screen.width, Screen.height);
        if (aspect < GHConst.MIN_ASPECT_RATIO)
        {
            deviceType = longSide >= 2048 ? DeviceType.IPAD_HD : DeviceType.IPAD;
            screenRatio = ScreenRatio.RATIO_4_3;
        }
        else
        {
            deviceType = longSide >= 960 ? DeviceType.IPHONE_HD : DeviceType.IPHONE;
            screenRatio = aspect < (GHConst.MIN_ASPECT_RATIO + WIDE_ASPECT_RATIO) / 2 ? ScreenRatio.RATIO_3_2 : ScreenRatio.RATIO_16_9;
        }
        screenRatioHUD = (ScreenRatioHUD)screenRatio;
    }
}
