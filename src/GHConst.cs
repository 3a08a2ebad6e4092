/*
 * Keeps the game's shared settings in one static class: save names, prices, depths, layers, level
 * thresholds, tags, links, server routes and resource paths. The const entries are fixed at
 * compile time and built into the code that uses them, so changing one takes a rebuild. The static
 * fields can change at run time. Those without an initializer, such as the ID and type counts and
 * the colour strings, stay 0 or null until other code assigns them.
 */
using UnityEngine;

public static class GHConst
{
    #region config
    public const float RECORDING_DELAY = 2.0f;

    //Game

    #region save
    public const string SAVE_FILE_NAME = "BEAT_THE_BOSS_3_SAVE_";
    public const string SAVE_FILE_NAME_EXTENSION = ".adat";
    public const int SAVE_FILE_COUNT = 3; //total number of saves
    #endregion

    public const float LOW_HEAL_RATE = 1; //if health lower than this amount percent, enable low heal
    public const float LOW_HEAL_RATE_DMG_MULTIPLIER = 0.80f;

    public const int WEAPON_PARTS_PER_WEAPON = 3;

    public const float CLICK_DURATION = 0.2f;

    /// <summary>
    /// HEARTS_PER_PACK and HEART_PACK_DIAMOND_COST go together: one pack is 15 hearts for 35
    /// diamonds.
    /// </summary>
    public const int HEARTS_PER_PACK = 15;
    public const int HEART_PACK_DIAMOND_COST = 35;

    public const float INITIAL_COIN_RATE = 1.5f;

    //Scratch Card
    public const float DIAMOND_RATIO_BOSS_CUSTOMIZATION = 20;
    /// <summary>
    /// Coin prices from this amount show shortened (12.5K).
    /// </summary>
    public const float MAX_KRYPTO = 10000;
    /// <summary>
    /// The next boss's price where PRICE_POINTS names none ("BUY_BOSS_<index>_COIN"/"_DIAMOND").
    /// </summary>
    public const float BOSS_PURCHASE_FIXED_COST_COIN_DEFAULT = 5000;
    /// <summary>
    /// Together with PRICE_POINTS below, BUY_BOSS_1 costs 1000 coins or 10 diamonds and BUY_BOSS_2
    /// costs 2500 or 20. Any index without a key, such as BUY_BOSS_3_COIN, falls back to 5000 coins
    /// or 30 diamonds.
    /// </summary>
    public const float BOSS_PURCHASE_FIXED_COST_DIAMOND_DEFAULT = 30;
    public const int FACEBOOK_CONNECT_DIAMONDS = 10;
    /// <summary>
    /// The field is static readonly, so the reference is fixed, but the dictionary's entries can
    /// still be added or changed at run time.
    /// </summary>
    public static readonly System.Collections.Generic.Dictionary<string, float> PRICE_POINTS = new System.Collections.Generic.Dictionary<string, float>
    {
        { "BUY_BOSS_1_COIN", 1000 }, { "BUY_BOSS_1_DIAMOND", 10 },
        { "BUY_BOSS_2_COIN", 2500 }, { "BUY_BOSS_2_DIAMOND", 20 }
    };
    public const int MAX_FREE_SCRATCHES = 3;
    public const int SECONDS_TO_BUY_SCRATCH = 15;
    #endregion
    #region Game Unit Config
    //depth setting
    public const float WEAPON_Z = -0.48f;
    public const float WEAPON_FRONT_Z = -0.54f;
    /// <summary>
    /// The depths run from BACK_WALL_Z at 1 through WEAPON_Z at -0.48, BOSS_Z at -0.5 and
    /// WEAPON_FRONT_Z at -0.54 to BUBBLE_Z at -2. A new depth keeps its place in this order only if
    /// its value falls in the right gap.
    /// </summary>
    public const float BOSS_Z = -0.5f;
    /// <summary>
    /// Lies between BOSS_Z and WEAPON_FRONT_Z on the z axis.
    /// </summary>
    public const float BOSS_HEAD_WOUND_Z = -0.51026f;
    public const float BACK_WALL_Z = 1.0f;
    public const float WEAPON_FRONT_PS_Z = -0.7f;
    public const float BUBBLE_Z = -2f;

    public const int WEAPON_MAX_LEVEL = 2;
	#region Menu Config
	//menu setting
    public const float MAP_Z = -3f;
    /// <summary>
    /// The menu depths carry on past the game depths along the same axis: map -3, workshop -4,
    /// chest game -6, HUD -10, panels from -35, narrator -40, loading -45 and black box -55.
    /// </summary>
    public const float WORKSHOP_Z = -4f;
    public const float CHEST_GAME_Z = -6f;
    public const float HUD_Z = -10f;
    public const float PANEL_BASE_Z = -35f;
    public const float NARRATOR_Z = -40f;
    public const float LOADING_MODEL_Z = -45f;
    public const float BLACK_BOX_Z = -55f;

    public const float PANEL_DELTA_Z = 0.47f;

    public const float VELOCITY_TO_HIT_WALL = 70;
    #endregion
    /// <summary>
    /// ShowEvtaZoAds stops offering rate_game once its done count reaches this value, so no offer
    /// appears after three payouts.
    /// </summary>
    public const int MAX_RATE_GAME_COUNT = 3;

    // the bank's sale without an end, and the bank's player prefs
    public const string SALE_UNLIMITED = "unlimited";
    public const string PREF_HAS_BOUGHT_HDPACK = "HasBoughtHDPack";
    public const string PREF_HAS_HOTICON_CLICKED = "HasHotIconClicked";

    // key of the settings JSON text in the server's sync answer
    public const string SYNC_SETTING_TABLE_KEY = "sync_setting";

    // chest game templates counted by StatsModel
    public const int CHEST_GAME_TEMPLATE_COUNT = 5;

    #region Scratch Card Game Config
    /// <summary>
    /// Scratch card counts: NUM_SCRATCH_SLOTS is 9 and NUM_PRIZES is 6.
    /// </summary>
    public const int NUM_SCRATCH_SLOTS = 9;
    public const int NUM_PRIZES = 6;
    #endregion
    public const string RES_STAGES = "Stages/";
    /// <summary>
    /// Both stage prefixes end in a slash, so a name can be appended directly.
    /// </summary>
    public const string RES_STAGES_IPAD = "StagesIPAD/";

    public const float BOSS_SOUND_VOLUME = 0.25f;

    public const float GRAVITY_NORMAL = 9.8f;

    #region Debug
    //max level you can reach
    public const int PLAYER_MAX_LEVEL = 100;
    #endregion

    #region Weapon Customization Shader
    public const float WeaponCustomizationTexRatio = 1f;
    public const float CustomWeaponX = 256f;
    public const float CustomWeaponY = 256f;
    /// <summary>
    /// These strings must match the property names declared in the shader, since materials look
    /// properties up by name.
    /// </summary>
    public const string kPrimaryGradientMap = "_GradientMap";
    public const string kBlackOutlineMap = "_OutlineMap";
    public const string kMainTexture = "_MainTex";
    public const float kSmallWeaponScaler = 0.5f;
    public const float kWeaponCustomizationShaderScaler = 1f;
    #endregion

    #region Links (placeholder addresses)
    /// <summary>
    /// Opened with Application.OpenURL by AdsModel's reward task handlers and link methods.
    /// </summary>
    public const string URL_MORE_GAMES = "http://studio.example/moregames";
    public const string URL_APP_STORE = "http://studio.example/app";
    public const string URL_FACEBOOK_PAGE = "http://studio.example/facebook";
    public const string URL_TWITTER = "http://studio.example/twitter";
    public const string URL_WEBSITE = "http://studio.example/";
    #endregion

    #region Game server routes (the connection library adds the host)
    /// <summary>
    /// Each route begins with a slash, ready to follow the host.
    /// </summary>
    public const string URL_SERVER_DATA = "/player/sync";
    public const string URL_DAILY_FREEBIE_COUNTS = "/freebies/daily";
    public const string URL_REQUEST_REWARD = "/reward/request";
    public const string URL_SYNC_SERVER_VARS = "/settings/sync";
    public const string URL_LOG_CUSTOMER_SERVICE = "/customer_service";
    public const string URL_AD_ID_CHANGED_WEB = "/ad_id";
    public const string URL_GET_NOTIFICATIONS = "/notifications";
    public const string URL_SERVER_CHECK = "/server_check";
    public const string URL_GET_SERVER_TIME = "/server_time";
    public const string URL_VERIFY_RECEIPT_IOS = "/receipt/ios";
    public const string URL_VERIFY_RECEIPT_ANDROID = "/receipt/android";
    public const string URL_VERIFY_RECEIPT_AMAZON = "/receipt/amazon";
    #endregion

    #region File Paths
    /// <summary>
    /// Relative paths with no file extension.
    /// </summary>
    public const string BOSS_CUSTOMIZATION_FILE =  "Documents/BossCustomizationInfo";
    public const string BOSS_TEXT_FILE = "Documents/BossText";
    public const string WEAPON_INFO_FILE = "Documents/WeaponInfo";
    public const string SKIN_INFO_FILE = "Documents/SkinInfo";
    public const string WEAPON_CUSTOMIZATION_INFO_FILE = "Documents/WeaponCustomizationInfo";
    public const string WEAPON_PART_INFO_FILE = "Documents/WeaponPartInfo";
    public const string STAGE_INFO_FILE = "Documents/StageInfo";
    public const string RANK_INFO_FILE = "Documents/RankInfo";
    public const string NARRATOR_MESSAGE_INFO_FILE = "Documents/NarratorMessagesInfo";
    public const string LOCALIZATION_FILE = "Documents/Localization";
    public const string OBJECTIVE_INFO_FILE = "Documents/ObjectiveInfo";
    public const string SCRATCH_CARD_INFO_FILE = "Documents/ScratchCardInfo";
    public const string SERVER_VARS_FILE = "Documents/ServerVars";

    public const string RES_WEAPONS = "Weapons/";
    public const string RES_MISC = "Misc/";
    public const string RES_FONT_FULL = "Font/Full/";
    public const string RES_FONT_PARTIAL = "Font/Partial/";
    #endregion
	#region Layer
	/// <summary>
	/// Unity allows layer indices 0 to 31 only, and each number here must match the layer of the
	/// same meaning in the project's settings.
	/// </summary>
	public const int LAYER_HUD = 8;
    public const int LAYER_MAP = 9;
    public const int LAYER_NON_TOUCHABLE = 10;
    public const int LAYER_BODY_PART = 11;
    public const int LAYER_WALL = 12;
    public const int LAYER_DRAGGING_COLLIDERS = 13;
    public const int LAYER_NO_WALL_COLLIDING = 14;
    public const int LAYER_NO_BOSS_COLLIDING = 15;
    public const int LAYER_WALL_FOR_EFFECTS = 16;
    public const int LAYER_HAND_LAYER = 17;
    public const int LAYER_ONLY_BOSS_COLLIDING = 18;
    public const int LAYER_NO_COLLIDE_SELF = 19;
    public const int LAYER_ONLY_COLLIDE_BOSS_WALL = 20;
    public const int LAYER_ONLY_COLLIDE_WALL = 21;
    public const int LAYER_FPS_GUN = 30;
	#endregion
    #endregion

    #region Const
    public const float MAIN_CAMERA_SIZE = 1f;
    public const float HUD_CAMERA_SIZE = 1f;
    public const float MIN_ASPECT_RATIO = 1.5f;
    /// <summary>
    /// 4/3 is about 1.333, which is below MIN_ASPECT_RATIO of 1.5.
    /// </summary>
    public const float IPAD_ASPECT_RATIO = 4.0f / 3.0f;
    /// <summary>
    /// No initializer, so the value is 0 until code assigns it at run time.
    /// </summary>
    public static int WOUND_ID_COUNT;
    public static int BODY_PART_TYPE_COUNT = 0;
    public static int IAP_TYPE_COUNT;
    public static int LANGUAGE_COUNT;
    public static string EZ_TEXT_COLOR_RED;
    public static string EZ_TEXT_COLOR_DIAMOND_BLUE;
    public static string EZ_TEXT_PIRATE_TEXT;
    public static string EZ_TEXT_BOSS_TEXT;
    public static string EZ_TEXT_PANEL_DESCRIPTION;

    /// <summary>
    /// Like the EZ_TEXT strings above, these are null until assigned.
    /// </summary>
    public static string COLOR_BRIGHT_RED;
    public static string COLOR_ALERT_PANEL_TITLE;
    public static string COLOR_ALERT_PANEL_DESCRIPTION;
    public static string COLOR_ALERT_PANEL_NAME;
    public static string COLOR_DARK_BLUE;
    public static string COLOR_LIGHT_BLUE;
    public static string COLOR_HEX_BLUE;
    public static string COLOR_HEX_BROWN;
    public static string COLOR_HEX_RED;

    /// <summary>
    /// The level gates are static ints rather than const, so they can be changed at run time; for
    /// example, the scratch card opens at level 6, between the crown boss at 3 and the end of the
    /// tutorial at 10.
    /// </summary>
    public static int LEVEL_TO_UNLOCK_UNIQUE_WEAPONS = 2;
    public static int LEVEL_TO_UNLOCK_OBJECTIVES = 10;
    public static int LEVEL_TO_SHOW_CUSTOMIZATION_TUTORIAL = 2;
    public static int LEVEL_TO_UNLOCK_CROWN_BOSS = 3;
    public static int LEVEL_TO_UNLOCK_SCRATCH_CARD = 6;
	public static int LEVEL_TUTORIAL_DONE = 10;
    public static int LEVEL_TO_BE_SHOWN_RATE_PANEL = 11;
    public static int LEVEL_TO_BE_SHOWN_ADS = 20;
    public static int LEVEL_TO_BE_SHOWN_EVERYPLAY = 20;
    public static int LEVEL_TO_BE_SHOWN_RANDOM_WEAPON_BUTTON = 20;
    public static int LEVEL_TO_BE_SHOWN_MULTIPLIER = 20;
    public static int LEVEL_TO_SHOW_LEVEL_UP_PANEL = 30;

    /// <summary>
    /// Tags must match tag names defined in the Unity project, since they are compared as exact
    /// strings.
    /// </summary>
    public static string TAG_BODY_PART = "BodyPart";
    public static string TAG_WALL = "Wall";
    public static string TAG_REMAINS = "Remains";
    public static string TAG_BOSS = "Boss";
    public static string TAG_RUNNABLE = "Runnable";
    public static string TAG_ARROW = "Arrow";
    public static string TAG_WALL_DANGERZONE = "WallDangerZone";
    public static string TAG_WEAPON = "Weapon";

    public static int WEAPON_CATEGORY_COUNT;
    public static int CUSTOMIZE_BOSS_CATEGORY_COUNT;
    public static int BOSS_VOICE_COUNT;
    /// <summary>
    /// GHTool.GetColorForWeapon divides by this count, so it must be above 0 before weapon colours
    /// are requested.
    /// </summary>
    public static int WEAPON_ID_COUNT;
    public static int WEAPON_PART_ID_COUNT;
    public static int STAGE_ID_COUNT;

    public static int BANK_ITEM_ID_COUNT;
    

    public static int NARRATOR_MESSAGE_ID_COUNT;

    public static int OBJECTIVE_ID_COUNT;

    #endregion
}
