using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Plain class built from a JSON string, not a scene component. Most counters have private setters,
/// so only members of this class can change them.
/// </summary>
public class PlayerInfo
{	
	/// <summary>
	/// These delegates are static, so subscribers attach to the type rather than to one PlayerInfo.
	/// They stay attached when a new PlayerInfo replaces the old one, and must unsubscribe
	/// themselves. The separate level-up and new-rank flags let listeners tell the two events
	/// apart.
	/// </summary>
	public delegate void UpdateXPDelegate(float iXP, string OldRank, bool iHasLeveledUp, bool iHasNewRank);
	public static UpdateXPDelegate updateXPDelegate;
	/// <summary>
	/// The multiplier is sent both as a double and as an int. The int form matches the
	/// currentIntMulti parameter of ObjectiveModel.CheckCoinMultiObjective.
	/// </summary>
	public delegate void UpdateMultiplierDelegate(double newMultiplier, int newMultiplierAsInt);
	public static UpdateMultiplierDelegate updateMultiplierDelegate;
	
	private int level;
	
	/// <summary>
	/// Currencies are float. Above 16,777,216 (2^24) a float cannot hold every whole number, so
	/// adding 1 to 16,777,216 leaves the value unchanged.
	/// </summary>
	private float coins;
	private float diamonds;
	private int revives;
	private int GOODS_OFFSET;
	public int ratePromtCountLeft;
	private bool isLowHealingRate;
	/// <summary>
	/// Rank table keyed by an int, filled through SetAllRankInfoByGameModel.
	/// </summary>
	private Dictionary<int, RankInfo> allRankInfo;

	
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
	private bool _hasEditedWeapon;
	private int _totalIAPBought;
	private float _totalIAPSpendingInUSD;
	private string _backupIAPProductIdentifier;
	private string _backupIAPBase64EncodedTransactionReceipt;
	private float _dropItemTimer;
	private int _dropItemKillCounter;
	private double _multiplier;
	
	public PlayerInfo( string iJSONString ) 
	{		
	}
	
	public string evtaZoToken
	{
		get { return _evtaZoToken; }
		set { _evtaZoToken = value; }
	}
	
	/// <summary>
	/// A DateTime left unassigned stays DateTime.MinValue.
	/// </summary>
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
	
	/// <summary>
	/// A TimeSpan left unassigned stays zero.
	/// </summary>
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
	
	/// <summary>
	/// The private setter means only this class can change the value, for example through
	/// IncrementTotalGameTime.
	/// </summary>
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
	
	/// <summary>
	/// Spending is kept as float like the coin balance, and split between coin and unique weapons
	/// like the counters above.
	/// </summary>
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
	
	/// <summary>
	/// The receipt is kept as base64 text, so it is a string like the rest of the saved state.
	/// </summary>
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
	
	/// <summary>
	/// Stored as a double, unlike the float currencies. Its private setter lets only this class
	/// change it, for example through RecalculateMultiplier.
	/// </summary>
	public double multiplier
	{
		get { return _multiplier; }
		private set { _multiplier = value; }
	}
	
	public void SetCoins( float iAmount)
	{
	}

	public void SetDiamonds( float iAmount)
	{
	}

	public void SetRevives( int iAmount )
	{
	}

	public void SetLevel( int iAmount )
	{	
	}
	
	public void setIsHacker(string iHackerType)
	{
	}
	
	public void AddCoins( float iCoins )
	{
	}
	
	public void AddDiamonds( float iDiamonds , bool iIsSpending)
	{
	}
	
	public void IncrementTotalKillCount()
	{
	}
	
	public void LevelUp()
	{
	}
	
	public void AddXP( float iAmount )
	{
	}
	
	public void IncrementTotalWeaponPartCollected()
	{
	}
	
	public void IncrementTotalAssembleWeaponCount()
	{
	}
	
	public void IncrementScratchCardDoneCount()
	{
	}
	
	public void IncrementScratchCardHighChanceCount()
	{
	}
	
	public void RechargeScratchCardHighChanceCountByIAP()
	{
	}
	
	public void IncrementRevives( int iCount)
	{
	}
	
	public void DecrementRevives()
	{
	}
		
	public void UpdateDeviceTimeOffset(TimeSpan iTimeOffset)
	{
	}
	
	public void IncrementIAPBought( IAPItem iIAPItem )
	{	
	}
	
	public void IncrementTotalGameTime( TimeSpan iTimeSpan )
	{
	}
	
	public void IncrementStageUnlockCount()
	{
	}
	
	public void IncrementWeaponUnlock( WeaponID iWeaponID )
	{
	}
	
	public void IncrementWeaponUpgrade( WeaponID iWeaponID , float iCost )
	{
	}
	
	public void IncrementWeaponsSpedUp()
	{
	}
	
	public void SetInstalledDateTime( DateTime iNewInstalledDateTime )
	{
	}
		
	public void SetAllRankInfoByGameModel(Dictionary<int, RankInfo> iAllRankInfo)
	{
	}
		
	private void RecalculateMultiplier()
	{
	}
}
