/*
 * InstantBattleType names the kinds of instant battle as string tags. For each of two battles,
 * InstantBattleModel keeps a done flag and an hour, along with the current battle's tag as a plain
 * string. All of that state is readable outside but set only inside the class. Its members cover
 * loading from JSON, granting crowns, reward callbacks, forcing a battle for testing, acceptance,
 * local notifications and boss death. Crowns come either from the server with coin and diamond
 * amounts or by battle type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// InstantBattleType
/// </summary>
public sealed class InstantBattleType
{
    /// <summary>
    /// Const strings compare by value with ==, and a misspelled tag still compiles but matches none
    /// of these.
    /// </summary>
    public const string None = "none";
    public const string Server = "server";
    public const string InstantBattle1 = "instant_battle_1";
    public const string InstantBattle2 = "instant_battle_2";
}

/// <summary>
/// Instant battle Model
/// </summary>
public class InstantBattleModel : MonoBehaviour {
    /// <summary>
    /// Private consts of 10, 15 and 5; the hour properties are plain ints, so nothing in their type
    /// holds them to these bounds.
    /// </summary>
    private const int BATTLE_1_HOUR_MIN = 10;
    private const int BATTLE_1_HOUR_MAX = 15;
    private const int BATTLE_2_OFFSET = 5;

    private bool mBattle1Done;
    public bool battle1Done {
        get { return mBattle1Done; }
        private set { mBattle1Done = value; }
    }

    private bool mBattle2Done;
    public bool battle2Done {
        get { return mBattle2Done; }
        private set { mBattle2Done = value; }
    }

    private int mBattle1Hour;
    public int battle1Hour {
        get { return mBattle1Hour; }
        private set { mBattle1Hour = value; }
    }

    private int mBattle2Hour;
    public int battle2Hour {
        get { return mBattle2Hour; }
        private set { mBattle2Hour = value; }
    }

    /// <summary>
    /// Starts null rather than InstantBattleType.None, since string fields default to null.
    /// </summary>
    private string mCurrentInstantBattle;
    public string currentInstantBattle {
        get { return mCurrentInstantBattle; }
        private set { mCurrentInstantBattle = value; }
    }
    /// <summary>
    /// The day the done flags belong to; a new day clears them.
    /// </summary>
    private DateTime battleDay;

    #region MonoBehaviours
    /// <summary>
    /// Unity calls Awake once as the component loads, Start before its first frame, then Update
    /// every frame.
    /// </summary>
    private void Awake()
    {
        WeaponManager.BossDeathDelegate += BossDeathHandler;
        AdsModel.newDailyFreebiesUpdatedDelegate += NewDailyFreebiesUpdatedHandler;
    }

    private void OnDestroy()
    {
        WeaponManager.BossDeathDelegate -= BossDeathHandler;
        AdsModel.newDailyFreebiesUpdatedDelegate -= NewDailyFreebiesUpdatedHandler;
    }

    /// <summary>
    /// A new game picks the battles' hours; a loaded one keeps its own.
    /// </summary>
    private void Start()
    {
        if (battle1Hour == 0)
        {
            battle1Hour = UnityEngine.Random.Range(BATTLE_1_HOUR_MIN, BATTLE_1_HOUR_MAX + 1);
            battle2Hour = battle1Hour + BATTLE_2_OFFSET;
        }
        currentInstantBattle = InstantBattleType.None;
        SetLocalNotifications();
    }

    /// <summary>
    /// From the crown boss level on, while the server grants instant battles today, each battle's
    /// hour (by the server's clock) offers a crowned boss once.
    /// </summary>
    private void Update()
    {
        DateTime now = DateTime.Now + GameModel.instance.playerModel.playerInfo.deviceTimeOffset;
        if (battleDay != now.Date)
        {
            battleDay = now.Date;
            battle1Done = false;
            battle2Done = false;
        }
        if (currentInstantBattle != InstantBattleType.None || AdsModel.instance.dailyInstantBattleCount <= 0
            || GameModel.instance.playerModel.playerInfo.level < GHConst.LEVEL_TO_UNLOCK_CROWN_BOSS)
            return;

        if (!battle2Done && now.Hour >= battle2Hour)
            currentInstantBattle = InstantBattleType.InstantBattle2;
        else if (!battle1Done && now.Hour >= battle1Hour && now.Hour < battle2Hour)
            currentInstantBattle = InstantBattleType.InstantBattle1;
        else
            return;
        HUD.instance.ShowInstantCrownBossButton();
    }
    #endregion

    /// <summary>
    /// Loads from JSON
    /// </summary>
    /// <param name="iJSONString">JSON string</param>
    public void LoadFromJSON(string iJSONString)
    {
        JsonData data = J.Parse(iJSONString);
        long day = 0;
        J.Decode(data, ref mBattle1Done, "battle1Done");
        J.Decode(data, ref mBattle2Done, "battle2Done");
        J.Decode(data, ref mBattle1Hour, "battle1Hour");
        J.Decode(data, ref mBattle2Hour, "battle2Hour");
        J.Decode(data, ref day, "battleDay");
        battleDay = new DateTime(day);
    }

    /// <summary>
    /// The save string that LoadFromJSON reads.
    /// </summary>
    public string ToJSONString()
    {
        JsonData data = new JsonData();
        data["battle1Done"] = battle1Done;
        data["battle2Done"] = battle2Done;
        data["battle1Hour"] = battle1Hour;
        data["battle2Hour"] = battle2Hour;
        data["battleDay"] = battleDay.Ticks;
        return data.ToJson();
    }

    /// <summary>
    /// Adds the crown to boss by server.
    /// </summary>
    /// <param name="iCoinCount"> Value of coin that we want to give to player</param>
    /// <param name="iDiamondCount"> Value of diamond that we want to give to player</param>
    public void AddCrownToBossByServer(float iCoinCount,float iDiamondCount)
    {
    }

    /// <summary>
    /// Adds the instant battle crown to boss.
    /// </summary>
    /// <param name="iInstantBattleType">Instant battle type.</param>
    public void AddInstantBattleCrownToBoss(string iInstantBattleType)
    {
        currentInstantBattle = iInstantBattleType;
        isCrowned = true;
        // The boss on the stage wears the crown, with the instant battle's full HP.
        BossScript boss = BossScript.GetBossObject();
        boss.hasCrown = true;
        boss.hpMax = GameModel.instance.serverVars.instantBattleHP;
        boss.SetHealthBar(boss.hpMax, 1);
    }

    /// <summary>
    /// Whether the boss wears the instant battle's crown, with ServerVars' instantBattleHP.
    /// </summary>
    public bool isCrowned { get; private set; }

    #region Callback Handlers
    /// <summary>
    /// Private, so only this class can hand these out as callbacks; failure also carries an error
    /// code and a message.
    /// </summary>
    private void RequestRewardSuccessfulHander(Dictionary<string, object> iResult, object iSenderID)
    {
        GameModel.instance.playerModel.AddDiamonds(GameModel.instance.serverVars.instantBattleDiamonds, IncomeType.INSTANT_BATTLE);
    }

    private void RequestRewardFailedfulHander(string iErrorCode, string iErrorMessage, Dictionary<string, object> iResult, object iSenderID)
    {
    }
    #endregion

    /// <summary>
    /// Forces the given instant battle for testing
    /// </summary>
    /// <param name="iInstantBattleType">current instant battle type</param>
    public void TestForceDoInstantBattle(string iInstantBattleType)
    {
    }

    /// <summary>
    /// A dead boss wakes for the battle, and the boss on the stage is crowned.
    /// </summary>
    public void InstantBattleAccepted()
    {
        if (BossScript.GetBossObject().isDead)
            BossHandler.instance.ReviveBoss();
        AddInstantBattleCrownToBoss(currentInstantBattle);
    }
    
    public void NewDailyFreebiesUpdatedHandler()
    {
        SetLocalNotifications();
    }

    /// <summary>
    /// Sets the local notifications.
    /// </summary>
    public void SetLocalNotifications()
    {
        GHTool.CancelAllLocalNotifications();
        DateTime now = DateTime.Now + GameModel.instance.playerModel.playerInfo.deviceTimeOffset;
        foreach (int hour in new int[] { battle1Hour, battle2Hour })
        {
            DateTime fireDate = now.Date.AddHours(hour);
            if (fireDate <= now)
                fireDate = fireDate.AddDays(1);
            GHTool.DoLocalNotification((int)(fireDate - now).TotalSeconds, Localization.Localize("INSTANT_BATTLE_NOTIFICATION"), Localization.Localize("INSTANT_BATTLE_NOTIFICATION_ACTION"));
        }
    }

    #region Event Handlers
    /// <summary>
    /// Boss death signature: a dramatic-kill flag, the weapon, the body part hit, and whether the
    /// boss wore a crown.
    /// The crowned boss's death ends the battle and asks the server for its reward.
    /// </summary>
    private void BossDeathHandler(bool iIsDramaticKill, WeaponID iWeaponID, BodyPart iBodyPart, bool iHadCrown)
    {
        if (!iHadCrown || !isCrowned)
            return;
        isCrowned = false;
        if (currentInstantBattle == InstantBattleType.InstantBattle1)
            battle1Done = true;
        else
            battle2Done = true;
        currentInstantBattle = InstantBattleType.None;
        WebModel.instance.RequestReward(EvtaZoRewardType.InstantBattle, RequestRewardSuccessfulHander, RequestRewardFailedfulHander, this);
    }
    #endregion
}
