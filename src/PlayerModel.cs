/*
 * Owns the PlayerInfo and is the path for currency changes. Adding coins, diamonds or hearts
 * updates PlayerInfo, records stats through StatsModel and tells the display through GameModel's
 * update delegates; spending updates PlayerInfo and the display, and spent diamonds are also
 * recorded in StatsModel. Coin income also feeds the money objectives. InitializePlayerModel
 * builds PlayerInfo from the save file and then hands it the rank table, so PlayerInfo must exist
 * first. Boss deaths raise the kill count, and the player is synced with the web service at start
 * and on resuming.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class PlayerModel : MonoBehaviour 
{
	public delegate void PlayerSyncedDelegate(bool iIsFirstTime);
	/// <summary>
	/// Called on each successful sync. The flag is true only for the first success since this model
	/// started.
	/// </summary>
	public static PlayerSyncedDelegate playerSyncedDelegate;
	
	public PlayerInfo playerInfo 
	{
		get { return _playerInfo; }
		private set { _playerInfo = value; }
	}
	
	private bool needToSetToSaveFileHacker;
	private PlayerInfo _playerInfo;
	private float _coinEarnRate;
	private bool _playerInfoSynced;

	public float coinEarnRate
	{
		get { return _coinEarnRate; }
		private set { _coinEarnRate = value; }
	}
	
	public bool playerInfoSynced
	{
		get { return _playerInfoSynced; }
		private set { _playerInfoSynced = value; }
	}
	
	public void InitializePlayerModel(SaveFile iSaveFile)
	{	
		LoadPlayerInfo(iSaveFile);
		// Must follow LoadPlayerInfo, since it hands the table to the new PlayerInfo.
		LoadAllRankInfo();
		WeaponManager.BossDeathDelegate += BossDeathHandler;
		// Reads the weapon model, which LoadGame initializes before this.
		UpdateCoinsRate();
	}	
	
	protected void LoadPlayerInfo(SaveFile iSaveFile)
	{
		playerInfo = new PlayerInfo(iSaveFile.playerInfoSaveString);
		
		// a new game remembers when and with which version the game was installed
		if ( string.IsNullOrEmpty(iSaveFile.playerInfoSaveString) )
		{
			playerInfo.SetInstalledDateTime(DateTime.Now);
			playerInfo.installedVersion = GameModel.appVersion;
		}
		
		if ( needToSetToSaveFileHacker )
			playerInfo.setIsHacker(HackerType.SaveFileHacker);
	}
	
	private void LoadAllRankInfo()
	{
		Dictionary<int, RankInfo> allRankInfo = new Dictionary<int, RankInfo>();
		// A repeated level overwrites the earlier entry.
		JsonData ranks = JsonMapper.ToObject(((TextAsset)Resources.Load(GHConst.RANK_INFO_FILE)).text);
		for ( int i = 0; i < ranks.Count; i++ )
		{
			JsonData rank = ranks[i];
			RankInfo rankInfo = new RankInfo((int)rank["level"],
											 JsonMapper.ToObject<string[]>(rank["fullRankTitle"].ToJson()),
											 JsonMapper.ToObject<string[]>(rank["rankTitle"].ToJson()),
											 (int)rank["rewardDiamonds"],
											 (float)J.Number(rank["levelUpCostDiamonds"]),
											 (float)J.Number(rank["xpToLevelUp"]));
			allRankInfo[rankInfo.level] = rankInfo;
		}
		playerInfo.SetAllRankInfoByGameModel(allRankInfo);
	}
	
	public void AddCoins( float iTotalCoins , IncomeType iIncomeType)
	{
		AddCoins(iTotalCoins, 0, iIncomeType);
	}
	
	public void SpendCoins( float iTotalCoins )
	{
		// Spending touches no stats and no objectives.
		playerInfo.AddCoins(-iTotalCoins);
		
		if ( GameModel.updateCoinsDelegate != null )
			GameModel.updateCoinsDelegate(playerInfo.coins);
	}
	
	public void AddCoins(float iTotalCoins, float iCoinsOnGround, IncomeType iIncomeType)
	{
		playerInfo.AddCoins(iTotalCoins);
		// Every coin income, objective rewards included, counts toward the money objectives.
		StatsModel.instance.IncrementCoinsEarnt(iIncomeType, iTotalCoins);
		GameModel.instance.objectiveModel.AddToMoneyObjectives(iTotalCoins);
		
		// the coins still lying on the ground are shown once they are picked up
		if ( GameModel.updateCoinsDelegate != null )
			GameModel.updateCoinsDelegate(playerInfo.coins - iCoinsOnGround);
	}
	
	public void AddCoinsViaWeapon(float iTotalCoins)
	{
		// Example: 10 coins with coinEarnRate 1.5 and multiplier 1.37 add 20.55.
		AddCoins(iTotalCoins * coinEarnRate * (float)playerInfo.multiplier, IncomeType.BOSS_KILL);
	}
	
	/// <summary>
	/// The boost rate while fewer weapons than the server's count are unlocked, then the initial rate.
	/// </summary>
	public void UpdateCoinsRate()
	{
		int unlockedWeapons = 0;
		foreach ( WeaponInfo info in GameModel.instance.weaponModel.allWeaponInfo.Values )
			if ( info.isUnlocked )
				unlockedWeapons++;
		ServerVars serverVars = GameModel.instance.serverVars;
		// Example: with initialBoostWeaponsUnlocked 3, two unlocked weapons get the boost rate;
		// three or more get GHConst.INITIAL_COIN_RATE.
		coinEarnRate = unlockedWeapons < serverVars.initialBoostWeaponsUnlocked ? serverVars.initialBoostRate : GHConst.INITIAL_COIN_RATE;
	}
	
	public void SpendDiamonds( float iTotalDiamonds )
	{
		playerInfo.AddDiamonds(-iTotalDiamonds, true);
		StatsModel.instance.IncrementDiamondSpentTotal(iTotalDiamonds);
		
		if ( GameModel.updateDiamondsDelegate != null )
			GameModel.updateDiamondsDelegate(playerInfo.diamonds);
	}
	
	public void AddDiamonds( float iTotalDiamonds , IncomeType iIncomeType)
	{
		AddDiamonds(iTotalDiamonds, 0, iIncomeType);
	}
	
	public void AddDiamonds(float iTotalDiamonds, float iDiamondsOnGround, IncomeType iIncomeType)
	{
		playerInfo.AddDiamonds(iTotalDiamonds, false);
		StatsModel.instance.IncrementDiamondsEarnt(iIncomeType, iTotalDiamonds);
		
		if ( GameModel.updateDiamondsDelegate != null )
			GameModel.updateDiamondsDelegate(playerInfo.diamonds - iDiamondsOnGround);
	}
	
	/// <summary>
	/// Pays a reward of coins, diamonds, hearts or XP; other kinds are paid by their own code.
	/// </summary>
	public void AddReward(RewardID iRewardID, float iAmount, IncomeType iIncomeType)
	{
		switch (iRewardID)
		{
			case RewardID.COINS: AddCoins(iAmount, iIncomeType); break;
			case RewardID.DIAMONDS: AddDiamonds(iAmount, iIncomeType); break;
			case RewardID.HEARTS: AddHearts((int)iAmount, iIncomeType); break;
			case RewardID.XP: AddXP(iAmount); break;
		}
	}

	public void AddXP( float iAmount )
	{
		playerInfo.AddXP(iAmount);
	}
	
	public void SpendHearts( int iAmount )
	{
		playerInfo.IncrementRevives(-iAmount);
		
		if ( GameModel.updateHeartsDelegate != null )
			GameModel.updateHeartsDelegate(playerInfo.revives);
	}
	
	public void BuyHeart()
	{
		if ( playerInfo.diamonds < GHConst.HEART_PACK_DIAMOND_COST )
		{
			// The funding panel gets the shortfall: 30 diamonds against a cost of 50 asks for 20.
			IAPModel.instance.ShowFundingPanel(true, GHConst.HEART_PACK_DIAMOND_COST - playerInfo.diamonds, IAPConvertType.HEART, "heart pack");
			return;
		}
		
		SpendDiamonds(GHConst.HEART_PACK_DIAMOND_COST);
		StatsModel.instance.IncrementDiamondSpentRevive(GHConst.HEART_PACK_DIAMOND_COST);
		AddHearts(GHConst.HEARTS_PER_PACK, IncomeType.IAP);
	}
	
	public void BuyLevelUp()
	{
		// The cost is read before levelling, because LevelUp switches rankInfo to the next level's
		// entry.
		float cost = playerInfo.rankInfo.levelUpCostDiamonds;
		if ( playerInfo.diamonds < cost )
		{
			IAPModel.instance.ShowFundingPanel(true, cost - playerInfo.diamonds, IAPConvertType.LEVEL_UP, "level " + (playerInfo.level + 1));
			return;
		}
		
		int level = playerInfo.level;
		playerInfo.LevelUp();
		// Diamonds are spent only if the level rose, so at the cap nothing is charged.
		if ( playerInfo.level > level )
			SpendDiamonds(cost);
	}
	
	public void AddHearts( int iAmount , IncomeType iIncomeType)
	{
		playerInfo.IncrementRevives(iAmount);
		StatsModel.instance.IncrementHeartsEarnt(iIncomeType, iAmount);
		
		if ( GameModel.updateHeartsDelegate != null )
			GameModel.updateHeartsDelegate(playerInfo.revives);
	}
	
	public void SetIsSaveFileHacker()
	{
	
	}
	
	/// <summary>
	/// The player is synced with the server at the start, and again on coming back to the game once
	/// the server's wait has passed.
	/// </summary>
	private void Start()
	{
		SyncPlayerModel(true);
	}
	
	private void OnApplicationPause(bool iPaused)
	{
		if ( !iPaused )
			SyncPlayerModel(false);
	}
	
	public void SyncPlayerModel(bool iForceToSync)
	{
		// On resume, a sync runs only once syncPlayerModelWait seconds have passed since the last
		// success. lastSyncTime is set only on success, so a failed sync is retried on the next
		// resume.
		if ( iForceToSync || (DateTime.Now - playerInfo.lastSyncTime).TotalSeconds >= GameModel.instance.serverVars.syncPlayerModelWait )
			WebModel.instance.SyncPlayerModel(SyncPlayerModelSuccessfulHander, SyncPlayerModelFailedfulHander, this);
	}
	
	private void SyncPlayerModelSuccessfulHander( Dictionary< string , object > iResult , object iSenderID)
	{
		bool isFirstTime = !playerInfoSynced;
		playerInfo.evtaZoToken = (string)iResult["token"];
		if ( (bool)iResult["is_hacker"] )
			playerInfo.setIsHacker(HackerType.ByEvtaZo);
		playerInfo.lastSyncTime = DateTime.Now;
		playerInfoSynced = true;
		
		if ( playerSyncedDelegate != null )
			playerSyncedDelegate(isFirstTime);
	}
	
	private void SyncPlayerModelFailedfulHander( string iErrorCode , string iErrorMessage , Dictionary< string , object > iResult , object iSenderID)
	{
		
	}
	
	private void OnDestroy()
	{
		WeaponManager.BossDeathDelegate -= BossDeathHandler;
	}
	
	private void BossDeathHandler(bool iIsDramaticKill,WeaponID iWeaponID, BodyPart iBodyPart, bool iHadCrown)
	{
		// Each boss death raises the kill count, which also recomputes the multiplier.
		playerInfo.IncrementTotalKillCount();
	}
}
