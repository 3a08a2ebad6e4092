/*
 * Holds everything saved about the player: currencies, level and XP, counters, timers, purchase
 * records and the coin multiplier. The constructor decodes a save string key by key and
 * ToJSONString writes the same keys back, so a new field needs an entry in both. Level-ups read
 * the rank table that PlayerModel hands in through SetAllRankInfoByGameModel, which must happen
 * before rankInfo, LevelUp or AddXP are used. XP and multiplier changes reach the objective and
 * skin models through the static delegates.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class PlayerInfo
{	
	/// <summary>
	/// Fired once per level gained with iHasLeveledUp true, then once more at the end of AddXP with
	/// false. The string is the old rank on level-ups and the current rank otherwise.
	/// </summary>
	public delegate void UpdateXPDelegate(float iXP, string OldRank, bool iHasLeveledUp, bool iHasNewRank);
	public static UpdateXPDelegate updateXPDelegate;
	/// <summary>
	/// The int is the multiplier bar's percentage, not the multiplier rounded.
	/// </summary>
	public delegate void UpdateMultiplierDelegate(double newMultiplier, int newMultiplierAsInt);
	public static UpdateMultiplierDelegate updateMultiplierDelegate;
	
	private int _level;
	public int level
	{
		get { return _level; }
		private set { _level = value; }
	}
	
	private float _coins;
	private float _diamonds;
	private int _revives;

	public float coins
	{
		get { return _coins; }
		private set { _coins = value; }
	}

	public float diamonds
	{
		get { return _diamonds; }
		private set { _diamonds = value; }
	}

	public int revives
	{
		get { return _revives; }
		private set { _revives = value; }
	}
	private int GOODS_OFFSET;
	public int ratePromtCountLeft;
	private bool isLowHealingRate;
	private Dictionary<int, RankInfo> allRankInfo;

	/// <summary>
	/// The rank table's entry for the player's level.
	/// </summary>
	public RankInfo rankInfo
	{
		// Throws KeyNotFoundException when the level has no entry in the rank table.
		get { return allRankInfo[level]; }
	}

	
	private string _evtaZoToken;
	private int _inGameFreeRewardIgnoreCount;
	private string _hackerType;
	private int _initialTimeOffset;
	private float _xp;
	private int _totalKillCount;
	private StageID _lastSelectedStage;
	private int _lastSelectedBossIndex;
	private string _lastSavedVersion;
	private WeaponID _lastSelectedWeapon;
	private string _deviceID;
	private string _installedVersion;
	private int _stagesUnlocked;
	private int _totalWeaponsBought;
	private int _totalWeaponsUpgraded;
	private int _totalWeaponPartCollected;
	private int _totalAssembleWeaponCount;
	private int _coinWeaponsBought;
	private int _uniqueWeaponsBought;
	private int _coinWeaponsUpgraded;
	private int _uniqueWeaponsUpgraded;
	private int _weaponsSpedUp;
	private float _coinsSpentCoinWeaponUpgrade;
	private float _coinsSpentUniqueWeaponUpgrade;
	private int _scratchCardDoneCount;
	private int _scratchCardHighChanceCount;
	private int _scratchCardLeft;
	private DateTime _scratchCardNextCardTime;
	private bool _ftuxSkipBuyCard;
	private int _scratchCardCurrentCurrency;
	private int _giveawayCardsNeeded;
	private bool _hasEditedWeapon;
	private int _totalIAPBought;
	private float _totalIAPSpendingInUSD;
	private string _backupIAPProductIdentifier;
	private string _backupIAPBase64EncodedTransactionReceipt;
	private float _dropItemTimer;
	private int _dropItemKillCounter;
	private double _multiplier;
	
	/// <summary>
	/// Kills that fill the multiplier bar to 100 percent, and the multiplier a full bar gives.
	/// </summary>
	private const int MULTIPLIER_KILL_COUNT_FOR_FULL_BAR = 100;
	private const double MULTIPLIER_AT_FULL_BAR = 2.0;

	/// <summary>
	/// Reads the player from the save string that ToJSONString wrote; an empty string starts a new
	/// player at level 1 with a multiplier of 1.
	/// </summary>
	public PlayerInfo( string iJSONString ) 
	{		
		JsonData data = J.Parse(iJSONString);
		// intValue and ticks carry enum and time values through decoding. Each is reset to 0
		// before the next read, so one key's value is not reused for another.
		int intValue = 0;
		long ticks = 0;
		// Defaults set before decoding, for a save that lacks these keys.
		_level = 1;
		_multiplier = 1.0;
		J.Decode(data, ref _level, "level");
		J.Decode(data, ref _coins, "coins");
		J.Decode(data, ref _diamonds, "diamonds");
		J.Decode(data, ref _revives, "revives");
		J.Decode(data, ref GOODS_OFFSET, "goodsOffset");
		J.Decode(data, ref ratePromtCountLeft, "ratePromtCountLeft");
		J.Decode(data, ref isLowHealingRate, "isLowHealingRate");
		J.Decode(data, ref _inGameFreeRewardIgnoreCount, "inGameFreeRewardIgnoreCount");
		J.Decode(data, ref _hackerType, "hackerType");
		J.Decode(data, ref _initialTimeOffset, "initialTimeOffset");
		J.Decode(data, ref _xp, "xp");
		J.Decode(data, ref _totalKillCount, "totalKillCount");
		// Enums are saved as ints and cast back; a number outside the enum still casts without
		// error.
		J.Decode(data, ref intValue, "lastSelectedStage");	_lastSelectedStage = (StageID)intValue;
		J.Decode(data, ref _lastSelectedBossIndex, "lastSelectedBossIndex");
		J.Decode(data, ref _lastSavedVersion, "lastSavedVersion");
		intValue = 0;
		J.Decode(data, ref intValue, "lastSelectedWeapon");	_lastSelectedWeapon = (WeaponID)intValue;
		J.Decode(data, ref _deviceID, "deviceID");
		J.Decode(data, ref _installedVersion, "installedVersion");
		J.Decode(data, ref _stagesUnlocked, "stagesUnlocked");
		J.Decode(data, ref _totalWeaponsBought, "totalWeaponsBought");
		J.Decode(data, ref _totalWeaponsUpgraded, "totalWeaponsUpgraded");
		J.Decode(data, ref _totalWeaponPartCollected, "totalWeaponPartCollected");
		J.Decode(data, ref _totalAssembleWeaponCount, "totalAssembleWeaponCount");
		J.Decode(data, ref _coinWeaponsBought, "coinWeaponsBought");
		J.Decode(data, ref _uniqueWeaponsBought, "uniqueWeaponsBought");
		J.Decode(data, ref _coinWeaponsUpgraded, "coinWeaponsUpgraded");
		J.Decode(data, ref _uniqueWeaponsUpgraded, "uniqueWeaponsUpgraded");
		J.Decode(data, ref _weaponsSpedUp, "weaponsSpedUp");
		J.Decode(data, ref _coinsSpentCoinWeaponUpgrade, "coinsSpentCoinWeaponUpgrade");
		J.Decode(data, ref _coinsSpentUniqueWeaponUpgrade, "coinsSpentUniqueWeaponUpgrade");
		J.Decode(data, ref _scratchCardDoneCount, "scratchCardDoneCount");
		J.Decode(data, ref _scratchCardHighChanceCount, "scratchCardHighChanceCount");
		J.Decode(data, ref _scratchCardLeft, "scratchCardLeft");
		J.Decode(data, ref _ftuxSkipBuyCard, "ftuxSkipBuyCard");
		J.Decode(data, ref _scratchCardCurrentCurrency, "scratchCardCurrentCurrency");
		J.Decode(data, ref _giveawayCardsNeeded, "giveawayCardsNeeded");
		J.Decode(data, ref _hasEditedWeapon, "hasEditedWeapon");
		J.Decode(data, ref _totalIAPBought, "totalIAPBought");
		J.Decode(data, ref _totalIAPSpendingInUSD, "totalIAPSpendingInUSD");
		J.Decode(data, ref _backupIAPProductIdentifier, "backupIAPProductIdentifier");
		J.Decode(data, ref _backupIAPBase64EncodedTransactionReceipt, "backupIAPBase64EncodedTransactionReceipt");
		J.Decode(data, ref _dropItemTimer, "dropItemTimer");
		J.Decode(data, ref _dropItemKillCounter, "dropItemKillCounter");
		J.Decode(data, ref _multiplier, "multiplier");
		// Times are saved as ticks. A value of 0 gives DateTime.MinValue or a zero TimeSpan.
		J.Decode(data, ref ticks, "lastSyncTime");			lastSyncTime = new DateTime(ticks);
		ticks = 0;
		J.Decode(data, ref ticks, "deviceTimeOffset");		deviceTimeOffset = new TimeSpan(ticks);
		ticks = 0;
		J.Decode(data, ref ticks, "totalGameTime");			totalGameTime = new TimeSpan(ticks);
		ticks = 0;
		J.Decode(data, ref ticks, "installedDateTime");		installedDateTime = new DateTime(ticks);
		ticks = 0;
		J.Decode(data, ref ticks, "scratchCardNextCardTime");	_scratchCardNextCardTime = new DateTime(ticks);
		// A save with no device ID gets a new GUID, which ToJSONString then keeps.
		if (string.IsNullOrEmpty(_deviceID))
			_deviceID = Guid.NewGuid().ToString();
	}

	/// <summary>
	/// The player as the save string that the constructor reads back.
	/// </summary>
	public string ToJSONString()
	{
		JsonData data = new JsonData();
		data["level"] = level;
		// LitJson's JsonData has no float conversion, so floats are widened to double here and
		// read back as float.
		data["coins"] = (double)coins;
		data["diamonds"] = (double)diamonds;
		data["revives"] = revives;
		data["goodsOffset"] = GOODS_OFFSET;
		data["ratePromtCountLeft"] = ratePromtCountLeft;
		data["isLowHealingRate"] = isLowHealingRate;
		data["inGameFreeRewardIgnoreCount"] = _inGameFreeRewardIgnoreCount;
		data["hackerType"] = _hackerType;
		data["initialTimeOffset"] = _initialTimeOffset;
		data["xp"] = (double)_xp;
		data["totalKillCount"] = _totalKillCount;
		data["lastSelectedStage"] = (int)_lastSelectedStage;
		data["lastSelectedBossIndex"] = _lastSelectedBossIndex;
		data["lastSavedVersion"] = _lastSavedVersion;
		data["lastSelectedWeapon"] = (int)_lastSelectedWeapon;
		data["deviceID"] = _deviceID;
		data["installedVersion"] = _installedVersion;
		data["stagesUnlocked"] = _stagesUnlocked;
		data["totalWeaponsBought"] = _totalWeaponsBought;
		data["totalWeaponsUpgraded"] = _totalWeaponsUpgraded;
		data["totalWeaponPartCollected"] = _totalWeaponPartCollected;
		data["totalAssembleWeaponCount"] = _totalAssembleWeaponCount;
		data["coinWeaponsBought"] = _coinWeaponsBought;
		data["uniqueWeaponsBought"] = _uniqueWeaponsBought;
		data["coinWeaponsUpgraded"] = _coinWeaponsUpgraded;
		data["uniqueWeaponsUpgraded"] = _uniqueWeaponsUpgraded;
		data["weaponsSpedUp"] = _weaponsSpedUp;
		data["coinsSpentCoinWeaponUpgrade"] = (double)_coinsSpentCoinWeaponUpgrade;
		data["coinsSpentUniqueWeaponUpgrade"] = (double)_coinsSpentUniqueWeaponUpgrade;
		data["scratchCardDoneCount"] = _scratchCardDoneCount;
		data["scratchCardHighChanceCount"] = _scratchCardHighChanceCount;
		data["scratchCardLeft"] = _scratchCardLeft;
		data["ftuxSkipBuyCard"] = _ftuxSkipBuyCard;
		data["scratchCardCurrentCurrency"] = _scratchCardCurrentCurrency;
		data["giveawayCardsNeeded"] = _giveawayCardsNeeded;
		// DateTimes and TimeSpans are written as Ticks (long), matching the constructor's reads.
		data["scratchCardNextCardTime"] = _scratchCardNextCardTime.Ticks;
		data["hasEditedWeapon"] = _hasEditedWeapon;
		data["totalIAPBought"] = _totalIAPBought;
		data["totalIAPSpendingInUSD"] = (double)_totalIAPSpendingInUSD;
		data["backupIAPProductIdentifier"] = _backupIAPProductIdentifier;
		data["backupIAPBase64EncodedTransactionReceipt"] = _backupIAPBase64EncodedTransactionReceipt;
		data["dropItemTimer"] = (double)_dropItemTimer;
		data["dropItemKillCounter"] = _dropItemKillCounter;
		data["multiplier"] = _multiplier;
		data["lastSyncTime"] = lastSyncTime.Ticks;
		data["deviceTimeOffset"] = deviceTimeOffset.Ticks;
		data["totalGameTime"] = totalGameTime.Ticks;
		data["installedDateTime"] = installedDateTime.Ticks;
		return data.ToJson();
	}
	
	public string evtaZoToken
	{
		get { return _evtaZoToken; }
		set { _evtaZoToken = value; }
	}
	
	public DateTime lastSyncTime
	{
		get;
		set;
	}
	
	public int inGameFreeRewardIgnoreCount
	{
		get { return _inGameFreeRewardIgnoreCount; }
		set { _inGameFreeRewardIgnoreCount = value; }
	}
	
	public string hackerType
	{
		get { return _hackerType; }
		private set { _hackerType = value; }
	}
	
	public TimeSpan deviceTimeOffset
	{
		get;
		set;
	}
	
	public int initialTimeOffset
	{
		get { return _initialTimeOffset; }
		set { _initialTimeOffset = value; }
	}
	
	public float xp
	{
		get { return _xp; }
		private set { _xp = value; }
	}
	
	public int totalKillCount
	{
		get { return _totalKillCount; }
		private set { _totalKillCount = value; }
	}
	
	public StageID lastSelectedStage
	{
		get { return _lastSelectedStage; }
		set { _lastSelectedStage = value; }
	}
	
	public int lastSelectedBossIndex
	{
		get { return _lastSelectedBossIndex; }
		set { _lastSelectedBossIndex = value; }
	}
	
	public string lastSavedVersion
	{
		get { return _lastSavedVersion; }
		private set { _lastSavedVersion = value; }
	}
	
	public WeaponID lastSelectedWeapon
	{
		get { return _lastSelectedWeapon; }
		set { _lastSelectedWeapon = value; }
	}
	
	public TimeSpan totalGameTime
	{
		get;
		private set;
	}
	
	public string deviceID
	{
		get { return _deviceID; }
		private set { _deviceID = value; }
	}
	
	public string installedVersion
	{
		get { return _installedVersion; }
		set { _installedVersion = value; }
	}
	
	public DateTime installedDateTime
	{
		get;
		private set;
	}  
	
	public int stagesUnlocked
	{
		get { return _stagesUnlocked; }
		private set { _stagesUnlocked = value; }
	}
	
	public int totalWeaponsBought
	{
		get { return _totalWeaponsBought; }
		private set { _totalWeaponsBought = value; }
	}
	
	public int totalWeaponsUpgraded
	{
		get { return _totalWeaponsUpgraded; }
		private set { _totalWeaponsUpgraded = value; }
	}
	
	public int totalWeaponPartCollected
	{
		get { return _totalWeaponPartCollected; }
		private set { _totalWeaponPartCollected = value; }
	}
	
	public int totalAssembleWeaponCount
	{
		get { return _totalAssembleWeaponCount; }
		private set { _totalAssembleWeaponCount = value; }
	}
	
	public int coinWeaponsBought
	{
		get { return _coinWeaponsBought; }
		private set { _coinWeaponsBought = value; }
	}
	
	public int uniqueWeaponsBought
	{
		get { return _uniqueWeaponsBought; }
		private set { _uniqueWeaponsBought = value; }
	}
	
	public int coinWeaponsUpgraded
	{
		get { return _coinWeaponsUpgraded; }
		private set { _coinWeaponsUpgraded = value; }
	}
	
	public int uniqueWeaponsUpgraded
	{
		get { return _uniqueWeaponsUpgraded; }
		private set { _uniqueWeaponsUpgraded = value; }
	}
	
	public int weaponsSpedUp
	{
		get { return _weaponsSpedUp; }
		private set { _weaponsSpedUp = value; }
	}
	
	public float coinsSpentCoinWeaponUpgrade
	{
		get { return _coinsSpentCoinWeaponUpgrade; }
		private set { _coinsSpentCoinWeaponUpgrade = value; }
	}
	public float coinsSpentUniqueWeaponUpgrade
	{
		get { return _coinsSpentUniqueWeaponUpgrade; }
		private set { _coinsSpentUniqueWeaponUpgrade = value; }
	}
	
	public int scratchCardDoneCount
	{
		get { return _scratchCardDoneCount; }
		private set { _scratchCardDoneCount = value; }
	}
	
	public int scratchCardHighChanceCount
	{
		get { return _scratchCardHighChanceCount; }
		private set { _scratchCardHighChanceCount = value; }
	}

	/// <summary>
	/// Scratch cards the player keeps for later, the time of the next free card, whether the
	/// buy-card tutorial was skipped, cards scratched toward the next card's prizes, and the total
	/// that brings the next giveaway.
	/// </summary>
	public int scratchCardLeft
	{
		get { return _scratchCardLeft; }
		set { _scratchCardLeft = value; }
	}

	public DateTime scratchCardNextCardTime
	{
		get { return _scratchCardNextCardTime; }
		set { _scratchCardNextCardTime = value; }
	}

	public bool ftuxSkipBuyCard
	{
		get { return _ftuxSkipBuyCard; }
		set { _ftuxSkipBuyCard = value; }
	}

	public int scratchCardCurrentCurrency
	{
		get { return _scratchCardCurrentCurrency; }
		set { _scratchCardCurrentCurrency = value; }
	}

	public int giveawayCardsNeeded
	{
		get { return _giveawayCardsNeeded; }
		set { _giveawayCardsNeeded = value; }
	}	
	
	public bool hasEditedWeapon
	{
		get { return _hasEditedWeapon; }
		set { _hasEditedWeapon = value; }
	}
	
	public int totalIAPBought
	{
		get { return _totalIAPBought; }
		set { _totalIAPBought = value; }
	}
	
	public float totalIAPSpendingInUSD
	{
		get { return _totalIAPSpendingInUSD; }
		set { _totalIAPSpendingInUSD = value; }
	}
	
	public string backupIAPProductIdentifier
	{
		get { return _backupIAPProductIdentifier; }
		set { _backupIAPProductIdentifier = value; }
	}
	
	public string backupIAPBase64EncodedTransactionReceipt
	{
		get { return _backupIAPBase64EncodedTransactionReceipt; }
		set { _backupIAPBase64EncodedTransactionReceipt = value; }
	}
	
	public float dropItemTimer
	{
		get { return _dropItemTimer; }
		private set { _dropItemTimer = value; }
	}
	
	public int dropItemKillCounter
	{
		get { return _dropItemKillCounter; }
		private set { _dropItemKillCounter = value; }
	}
	
	public double multiplier
	{
		get { return _multiplier; }
		private set { _multiplier = value; }
	}
	
	public void SetCoins( float iAmount)
	{
		coins = iAmount;
	}

	public void SetDiamonds( float iAmount)
	{
		diamonds = iAmount;
	}

	public void SetRevives( int iAmount )
	{
		revives = iAmount;
	}

	public void SetLevel( int iAmount )
	{	
		level = iAmount;
	}
	
	public void setIsHacker(string iHackerType)
	{
		hackerType = iHackerType;
	}
	
	public void AddCoins( float iCoins )
	{
		coins += iCoins;
	}
	
	public void AddDiamonds( float iDiamonds , bool iIsSpending)
	{
		diamonds += iDiamonds;
	}
	
	public void IncrementTotalKillCount()
	{
		// Each kill also recomputes the multiplier.
		totalKillCount++;
		RecalculateMultiplier();
	}
	
	/// <summary>
	/// Raises the level by one, up to the level cap and the end of the rank table, and pays the
	/// new level's diamonds, plus the rank-up reward when the rank title changes.
	/// </summary>
	public void LevelUp()
	{
		// At the cap nothing changes: no reward is paid and no delegate fires.
		if ( !CanLevelUp() )
			return;
		
		// Titles are compared in the game's current language. The second title is read after
		// level++, so it comes from the new level's entry.
		string oldRank = rankInfo.GetRankTitle();
		level++;
		bool hasNewRank = rankInfo.GetRankTitle() != oldRank;
		
		// LevelUpReward reads rankInfo after the increment, so the reward is the new level's.
		float reward = LevelUpReward(hasNewRank);
		if ( reward > 0 )
			GameModel.instance.playerModel.AddDiamonds(reward, IncomeType.LEVEL_UP);
		
		if ( updateXPDelegate != null )
			updateXPDelegate(xp, oldRank, true, hasNewRank);
	}
	
	/// <summary>
	/// The diamonds the current level pays on reaching it, plus the rank-up reward for a new rank.
	/// </summary>
	public float LevelUpReward( bool iHasNewRank )
	{
		// Example: rewardDiamonds 5 and a rankUpDiamondReward of 20 give 25 on a rank change and 5
		// otherwise.
		float reward = rankInfo.rewardDiamonds;
		if ( iHasNewRank )
			reward += GameModel.instance.serverVars.rankUpDiamondReward;
		return reward;
	}
	
	/// <summary>
	/// Adds XP; each time it reaches the current level's xpToLevelUp, that much is used up and the
	/// player levels up.
	/// </summary>
	public void AddXP( float iAmount )
	{
		// Example: at level 3 needing 100 and level 4 needing 150, adding 250 to 40 XP gives 290.
		// That becomes 190 at level 4, then 40 at level 5. At the cap the loop stops and XP keeps
		// growing.
		xp += iAmount;
		while ( CanLevelUp() && xp >= rankInfo.xpToLevelUp )
		{
			xp -= rankInfo.xpToLevelUp;
			LevelUp();
		}
		
		// This fires even when no level was gained, and carries the current rank title.
		if ( updateXPDelegate != null )
			updateXPDelegate(xp, rankInfo.GetRankTitle(), false, false);
	}
	
	/// <summary>
	/// The player is below the server's level cap (GHConst.PLAYER_MAX_LEVEL when the server
	/// sets none) and the rank table has the next level.
	/// </summary>
	private bool CanLevelUp()
	{
		// Example: a server value of 0, or one above GHConst.PLAYER_MAX_LEVEL, is replaced by that
		// constant.
		int maxLevel = GameModel.instance.serverVars.maxPlayerLevel;
		if ( maxLevel <= 0 || maxLevel > GHConst.PLAYER_MAX_LEVEL )
			maxLevel = GHConst.PLAYER_MAX_LEVEL;
		// Both limits apply: the next level must be under the cap and present in the rank table.
		return level < maxLevel && allRankInfo.ContainsKey(level + 1);
	}
	
	public void IncrementTotalWeaponPartCollected()
	{
		_totalWeaponPartCollected++;
	}
	
	public void IncrementTotalAssembleWeaponCount()
	{
		_totalAssembleWeaponCount++;
	}
	
	public void IncrementScratchCardDoneCount()
	{
		scratchCardDoneCount++;
	}
	
	public void IncrementScratchCardHighChanceCount()
	{
	}
	
	public void RechargeScratchCardHighChanceCountByIAP()
	{
	}
	
	public void IncrementRevives( int iCount)
	{
		revives += iCount;
	}
	
	public void DecrementRevives()
	{
		revives--;
	}
		
	public void UpdateDeviceTimeOffset(TimeSpan iTimeOffset)
	{
		deviceTimeOffset = iTimeOffset;
	}
	
	public void IncrementIAPBought( IAPItem iIAPItem )
	{	
		totalIAPBought++;
	}
	
	public void IncrementTotalGameTime( TimeSpan iTimeSpan )
	{
	}
	
	public void IncrementStageUnlockCount()
	{
	}
	
	public void IncrementWeaponUnlock( WeaponID iWeaponID )
	{
		_totalWeaponsBought++;
		// The weapon is looked up in the weapon model, and an ID it lacks throws
		// KeyNotFoundException. Unique and coin weapons are counted apart, and both add to the
		// total.
		if ( GameModel.instance.weaponModel.allWeaponInfo[iWeaponID].isWeaponUnique )
			_uniqueWeaponsBought++;
		else
			_coinWeaponsBought++;
	}
	
	public void IncrementWeaponUpgrade( WeaponID iWeaponID , float iCost )
	{
		_totalWeaponsUpgraded++;
		// The cost goes to the unique or coin upgrade spending, matching the counter raised.
		if ( GameModel.instance.weaponModel.allWeaponInfo[iWeaponID].isWeaponUnique )
		{
			_uniqueWeaponsUpgraded++;
			_coinsSpentUniqueWeaponUpgrade += iCost;
		}
		else
		{
			_coinWeaponsUpgraded++;
			_coinsSpentCoinWeaponUpgrade += iCost;
		}
	}
	
	public void IncrementWeaponsSpedUp()
	{
		_weaponsSpedUp++;
	}
	
	public void SetInstalledDateTime( DateTime iNewInstalledDateTime )
	{
		installedDateTime = iNewInstalledDateTime;
	}
		
	public void SetAllRankInfoByGameModel(Dictionary<int, RankInfo> iAllRankInfo)
	{
		// rankInfo, LevelUp, AddXP and CanLevelUp all read this table.
		allRankInfo = iAllRankInfo;
	}
		
	/// <summary>
	/// The multiplier grows with the kill count, from 1 at no kills to MULTIPLIER_AT_FULL_BAR at a
	/// full bar, and listeners get it with the bar's percentage.
	/// </summary>
	private void RecalculateMultiplier()
	{
		// Integer math: 37 kills give 37 * 100 / 100 = 37 percent and a multiplier of 1 + 1.0 * 37
		// / 100 = 1.37. 250 kills are capped at 100, giving 100 percent and 2.0.
		int percentage = Math.Min(totalKillCount, MULTIPLIER_KILL_COUNT_FOR_FULL_BAR) * 100 / MULTIPLIER_KILL_COUNT_FOR_FULL_BAR;
		multiplier = 1.0 + (MULTIPLIER_AT_FULL_BAR - 1.0) * percentage / 100.0;
		
		// ObjectiveModel.CheckCoinMultiObjective takes the percentage as REACH_MULTIPLIER
		// progress.
		if ( updateMultiplierDelegate != null )
			updateMultiplierDelegate(multiplier, percentage);
	}
}
