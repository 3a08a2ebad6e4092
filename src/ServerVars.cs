/*
 * Keeps server-tuned game settings. A successful sync reads the settings JSON string from the
 * response's table key, passes it to LoadFromJSON and keeps it with the save. That method decodes named keys into this
 * object's public fields, then adjusts some stance values that depend on each other. The failure handler is empty, so a failed sync keeps all current values.
 */
using System.Collections.Generic;

using UnityEngine;

public partial class ServerVars : MonoBehaviour
{
	/// <summary>
	/// Each public field is filled only by LoadFromJSON, from the JSON key with the same name and a
	/// capital first letter. maxPlayerLevel is the exception; it reads GameMaxPlayerLevel.
	/// </summary>
	public bool		canCutLimbsAndBulletHoles;
    public float	bossWeaponPartDropChance;
    /// <summary>
    /// Decoded with the just-read bossWeaponPartDropChance as an extra argument, so its line must
    /// stay below that field's.
    /// </summary>
    public float	bossWeaponPartDropChanceMax;
    public float	boosDefaultHP;
   
	public float	freeCoinTaskRewardAmount;
	public float 	checkOutGameClickRewardAmount;
	public float	checkOutVideoReward;
    
    public int 		defaultCoinsOnGround;
    public int 		defaultDiamondsOnGround;
    
    public int 		initialBoostWeaponsUnlocked;
    
    public float	initialBoostRate;
    public float 	speedUpCostDiamondRatio;
    public float 	diamondToCoinRatio;
    public float 	diamondToHeartRatio;
    public float 	joeBadgeDiamondCost;
    public float 	joeBadgeDiamondWeight;
    public float 	getUniqueWeaponNowSpeedUpCostRatio;
    
    public int 		rankUpDiamondReward;
    
    /// <summary>
    /// The three high-chance scratch values come from the keys HighChanceScratchedPartWeight,
    /// HighChanceScratchMaxCount and HighChanceScratchRechargeCount.
    /// </summary>
    public float 	highChanceScratchedPartWeight;
    public int 		highChanceScratchMaxCount;
    public int 		highChanceScratchRechargeCount;
    
    public bool		canShowStartUpAds;
    public bool		canShowBossDeathVideo;
    public bool		canDoTapjoyDirectPlay;
    public bool		canDoFlurryVideo;
    public int		levelToStartShowingAds;
    public int		levelToStartShowingGHAds;
    public float	bossDeathAdsChance;
    
    public float	instantBattleHP;
    public float	instantBattleDiamonds;
    public float	instantBattleBonusDiamonds;
    
	/// <summary>
	/// The only field decoded with true as its extra argument.
	/// </summary>
	public bool			enableKiipForAndroid;
	
    /// <summary>
    /// Decoded as integer arrays from IAPAmount and ScratchCardCosts.
    /// </summary>
    public int[]	IAPAmount;
    public int[]	scratchCardCosts;

    /// <summary>
    /// Minutes between free scratch cards, and the range of cards scratched between giveaways.
    /// </summary>
    public int		newCardMinutes;
    public int		giveawayScratchCardCountMin;
    public int		giveawayScratchCardCountMax;
	
	public string 	latestVersion;

	/// <summary>
	/// The bank's sale: how long it lasts (GHConst.SALE_UNLIMITED for no end) and its bonus.
	/// </summary>
	public string	saleEndsIn;
	public int		iapBonuses;
	
	public int		syncPlayerModelWait;
	public int		maxPlayerLevel;
	public bool		enableEveryPlay;

	/// <summary>
	/// Weapon stance and explosion tuning, decoded first in LoadFromJSON and then adjusted there.
	/// </summary>
	public float	rectileAndHorizontalWeaponFiringStanceCorrectionSpeedMultiplier;
	public float	anyWeaponFiringStanceCorrectionSpeedMultiplier;
	public float	shotgunPelletInaccuracy;
	public float	shotgunBlastLengthToSize;
	public float	explosionDetonateAnimationYVelocityOffsetY;
	public float	explosionDetonateAnimationYVelocityMultiplier;
	public float	detonateAnimationImpulsePower;

	/// <summary>
	/// Diamonds given for an affiliate install, from the AffiliateDiamondAmount key.
	/// </summary>
	public static int	s_affiliateBonus;
		
	// Use this for initialization
	void Start ()
	{	
		WebModel.instance.SyncServerVars(SyncServerVarsSuccessfulHander, SyncServerVarsFailedfulHander);
	}

    //---------------------------------------------------------------------------------------------------
	void SyncServerVarsSuccessfulHander( Dictionary<string,object> iResult, object iSenderID )
	{
		// The response entry under GHConst.SYNC_SETTING_TABLE_KEY is cast to string, so it must hold the
		// JSON text.
		LoadFromJSON((string)iResult[GHConst.SYNC_SETTING_TABLE_KEY], false);
		GameModel.instance.saveModel.SetNeedToSaveServerVars((string)iResult[GHConst.SYNC_SETTING_TABLE_KEY]);
	}

	//---------------------------------------------------------------------------------------------------
	void SyncServerVarsFailedfulHander( string iErrorCode, string iErrorMessage, Dictionary<string,object> iResult, object iSenderID )
	{
	}
	
    //---------------------------------------------------------------------------------------------------
	public void LoadFromJSON(string iJSONString, bool iNeedToLoadDefault)
	{
		// The weapon-stance and shotgun values are decoded first, because the lines after
		// them change these values further.
		J.DecodeServerVars(iJSONString,  ref this.rectileAndHorizontalWeaponFiringStanceCorrectionSpeedMultiplier, "RectileAndHorizontalWeaponFiringStanceCorrectionSpeedMultiplier");
		J.DecodeServerVars(iJSONString,  ref this.anyWeaponFiringStanceCorrectionSpeedMultiplier, "AnyWeaponFiringStanceCorrectionSpeedMultiplier");
		J.DecodeServerVars(iJSONString,  ref this.shotgunPelletInaccuracy, "ShotgunPelletInaccuracy");
		J.DecodeServerVars(iJSONString,  ref this.shotgunBlastLengthToSize, "ShotgunBlastLengthToSize");
		J.DecodeServerVars(iJSONString,  ref this.explosionDetonateAnimationYVelocityOffsetY, "ExplosionDetonateAnimationYVelocityOffsetY");
		J.DecodeServerVars(iJSONString,  ref this.explosionDetonateAnimationYVelocityMultiplier, "ExplosionDetonateAnimationYVelocityMultiplier");
			
		// Both stance multipliers are doubled after decoding. The shotgun values are then
		// multiplied by the already doubled any-weapon multiplier. For example, a decoded 1.5
		// becomes 3.0, and a decoded inaccuracy of 0.1 becomes 0.3, so these four lines must stay
		// in this order.
		this.rectileAndHorizontalWeaponFiringStanceCorrectionSpeedMultiplier *= 2.0f;
		this.anyWeaponFiringStanceCorrectionSpeedMultiplier *= 2.0f;
		this.shotgunPelletInaccuracy *= this.anyWeaponFiringStanceCorrectionSpeedMultiplier;
		this.shotgunBlastLengthToSize *= this.anyWeaponFiringStanceCorrectionSpeedMultiplier;
		
		J.DecodeServerVars(iJSONString,  ref this.detonateAnimationImpulsePower, "DetonateAnimationImpulsePower");

		J.DecodeServerVars(iJSONString,  ref this.canCutLimbsAndBulletHoles, "CanCutLimbsAndBulletHoles");
		J.DecodeServerVars(iJSONString,  ref this.bossWeaponPartDropChance, "BossWeaponPartDropChance");
		// The extra argument is the drop chance decoded on the line above; moving this line
		// earlier would pass the older value.
		J.DecodeServerVars(iJSONString,  ref this.bossWeaponPartDropChanceMax , "BossWeaponPartDropChanceMax",  bossWeaponPartDropChance);
		J.DecodeServerVars(iJSONString,  ref this.boosDefaultHP , "BoosDefaultHP");
		J.DecodeServerVars(iJSONString,  ref this.freeCoinTaskRewardAmount , "FreeCoinTaskRewardAmount");
		J.DecodeServerVars(iJSONString,  ref this.checkOutGameClickRewardAmount, "CheckOutGameClickRewardAmount");
		J.DecodeServerVars(iJSONString,  ref this.checkOutVideoReward, "CheckOutVideoReward");
		J.DecodeServerVars(iJSONString,  ref this.defaultCoinsOnGround , "DefaultCoinsOnGround");
		J.DecodeServerVars(iJSONString,  ref this.defaultDiamondsOnGround , "DefaultDiamondsOnGround");
		J.DecodeServerVars(iJSONString,  ref this.initialBoostWeaponsUnlocked , "InitialBoostWeaponsUnlocked");
		J.DecodeServerVars(iJSONString,  ref this.initialBoostRate , "InitialBoostRate");
		J.DecodeServerVars(iJSONString,  ref this.speedUpCostDiamondRatio , "SpeedUpCostDiamondRatio");
		J.DecodeServerVars(iJSONString,  ref this.diamondToCoinRatio , "DiamondToCoinRatio");
		J.DecodeServerVars(iJSONString,  ref this.diamondToHeartRatio , "DiamondToHeartRatio");
		J.DecodeServerVars(iJSONString,  ref this.joeBadgeDiamondCost , "JoeBadgeDiamondCost");
		J.DecodeServerVars(iJSONString,  ref this.joeBadgeDiamondWeight , "JoeBadgeDiamondWeight");
		J.DecodeServerVars(iJSONString,  ref this.getUniqueWeaponNowSpeedUpCostRatio , "GetUniqueWeaponNowSpeedUpCostRatio");
		J.DecodeServerVars(iJSONString,  ref this.rankUpDiamondReward, "RankUpDiamondReward");
		J.DecodeServerVars(iJSONString,  ref this.highChanceScratchedPartWeight , "HighChanceScratchedPartWeight");
		J.DecodeServerVars(iJSONString,  ref this.highChanceScratchMaxCount , "HighChanceScratchMaxCount");
		J.DecodeServerVars(iJSONString,  ref this.highChanceScratchRechargeCount, "HighChanceScratchRechargeCount");
		J.DecodeServerVars(iJSONString,  ref this.canShowStartUpAds, "CanShowStartUpAds");
		J.DecodeServerVars(iJSONString,  ref this.canShowBossDeathVideo , "CanShowBossDeathVideo");
		J.DecodeServerVars(iJSONString,  ref this.canDoTapjoyDirectPlay , "CanDoTapjoyDirectPlay");
		J.DecodeServerVars(iJSONString,  ref this.canDoFlurryVideo , "CanDoFlurryVideo");
		J.DecodeServerVars(iJSONString,  ref this.levelToStartShowingAds, "LevelToStartShowingAds");
		J.DecodeServerVars(iJSONString,  ref this.levelToStartShowingGHAds, "LevelToStartShowingGHAds");
		J.DecodeServerVars(iJSONString,  ref this.bossDeathAdsChance , "BossDeathAdsChance");
		J.DecodeServerVars(iJSONString,  ref this.instantBattleHP , "InstantBattleHP");
		J.DecodeServerVars(iJSONString,  ref this.instantBattleDiamonds, "InstantBattleDiamonds");
		J.DecodeServerVars(iJSONString,  ref this.instantBattleBonusDiamonds, "InstantBattleBonusDiamonds");
		
		J.DecodeServerVars(iJSONString,  ref this.enableKiipForAndroid , "EnableKiipForAndroid", true);
	
		J.DecodeServerVars(iJSONString,  ref this.IAPAmount , "IAPAmount");
		J.DecodeServerVars(iJSONString,  ref this.scratchCardCosts , "ScratchCardCosts");
		J.DecodeServerVars(iJSONString,  ref this.newCardMinutes , "NewCardMinutes");
		J.DecodeServerVars(iJSONString,  ref this.giveawayScratchCardCountMin , "GiveawayScratchCardCountMin");
		J.DecodeServerVars(iJSONString,  ref this.giveawayScratchCardCountMax , "GiveawayScratchCardCountMax");
		
		J.DecodeServerVars(iJSONString,  ref this.latestVersion , "LatestVersion");
		J.DecodeServerVars(iJSONString,  ref this.saleEndsIn , "SaleEndsIn");
		J.DecodeServerVars(iJSONString,  ref this.iapBonuses , "IAPBonuses");
		
		J.DecodeServerVars(iJSONString,  ref this.syncPlayerModelWait , "SyncPlayerModelWait");
		
		J.DecodeServerVars(iJSONString,  ref this.maxPlayerLevel , "GameMaxPlayerLevel");
		
		J.DecodeServerVars(iJSONString,  ref this.enableEveryPlay , "EnableEveryPlay");
		
		// The affiliate diamond amount is read from the AffiliateDiamondAmount key.
		J.DecodeServerVars(iJSONString,  ref s_affiliateBonus , "AffiliateDiamondAmount");
	}
}
