/*
 * Keeps the player's objectives. It reads the objective catalog resource and the save string,
 * files each objective under its category, and keeps up to three started objectives in the slots
 * A, B and C. Game events reach it through static delegates and through the AddTo and Check
 * methods: boss deaths, multiplier and XP changes, and coin income. Those methods move only
 * objectives that are ACTIVE. Collecting or skipping frees a slot, and CheckForNewObjectives
 * refills it with the next hidden objective in catalog order. A prestige hides every objective
 * again and scales each total by its prestige mode.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class ObjectiveModel : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake, before this object's Start runs, and read through instance.
	/// </summary>
	private static ObjectiveModel sharedInstance;
	public static ObjectiveModel instance { get { return sharedInstance; } }
	
	/// <summary>
	/// Told the panel slot whose collected row has finished its reward alert, so the panel can
	/// bring in the slot's next objective.
	/// </summary>
	public Action<int> objectiveContainerRewardAlertOffDelegate;
		
	
	/// <summary>
	/// Every objective by ID. GetObjectiveInfo, CollectObjective and SkipObjective index it
	/// directly, so an ID missing from the catalog throws KeyNotFoundException there.
	/// </summary>
	private Dictionary<ObjectiveID, ObjectiveInfo> allObjectiveInfo;
	/// <summary>
	/// Catalog order, which decides which hidden objective a freed slot takes next.
	/// </summary>
	private List<ObjectiveID> orderOfObjective;
	
	/// <summary>
	/// Per-category ID lists, filled while reading the catalog, so each AddTo method touches only
	/// its own category. Categories without a list here are reached only through the methods that
	/// take an ObjectiveID.
	/// </summary>
	private List<ObjectiveID> bossKillObjective;
	private List<ObjectiveID> weaponCustomizationObjective;
	private List<ObjectiveID> moneyObjective;
	private List<ObjectiveID> bossWakeUpObjective;
	private List<ObjectiveID> weaponUpgradeObjective;
	
	
	/// <summary>
	/// The three shown slots, where ObjectiveID.NONE means empty. They are saved by name under the
	/// keys a, b and c.
	/// </summary>
	private ObjectiveID _objectiveA;
	private ObjectiveID _objectiveB;
	private ObjectiveID _objectiveC;
	private ObjectiveID _newestObjective;
	/// <summary>
	/// Objectives collected or skipped since the last prestige.
	/// </summary>
	private int _numCollectedObjective;
	private int _savedNumObjective;	
	private int _totalNumObjective;
	/// <summary>
	/// Number of prestiges. An objective's total is its catalog total times prestigeMode raised to
	/// this count.
	/// </summary>
	private int _prestigeModeCount;
	

	public ObjectiveID objectiveA
	{
		get { return _objectiveA; }
		private set { _objectiveA = value; }
	}
	
	public ObjectiveID objectiveB
	{
		get { return _objectiveB; }
		private set { _objectiveB = value; }
	}
	
	public ObjectiveID objectiveC
	{
		get { return _objectiveC; }
		private set { _objectiveC = value; }
	}
	
	public ObjectiveID newestObjective
	{
		get { return _newestObjective; }
		private set { _newestObjective = value; }
	}
	
	public int numCollectedObjective
	{
		get { return _numCollectedObjective; }
		private set { _numCollectedObjective = value; }
	}
	
	public int savedNumObjective
	{
		get { return _savedNumObjective; }
		private set { _savedNumObjective = value; }
	}
	
	public int totalNumObjective
	{
		get { return _totalNumObjective; }
		private set { _totalNumObjective = value; }
	}

	public int prestigeModeCount
	{
		get { return _prestigeModeCount; }
		private set { _prestigeModeCount = value; }
	}
	
	private void Awake()
	{
		sharedInstance = this;
	}
	
	/// <summary>
	/// Listens to the game's events that advance objectives, then catches up with the player's
	/// current values.
	/// </summary>
	private void Start()
	{		
		// The delegates are static, so each subscription is undone in OnDestroy; otherwise the
		// delegates would keep calling a destroyed model.
		WeaponManager.BossDeathDelegate += BossDeathHandler;
		PlayerInfo.updateMultiplierDelegate += CheckCoinMultiObjective;
		PlayerInfo.updateXPDelegate += UpdateXPHandler;
		InitChecks();
	}
	
	private void OnDestroy()
	{
		WeaponManager.BossDeathDelegate -= BossDeathHandler;
		PlayerInfo.updateMultiplierDelegate -= CheckCoinMultiObjective;
		PlayerInfo.updateXPDelegate -= UpdateXPHandler;
	}
	
	/// <summary>
	/// Every boss death counts once for the boss-kill objectives and once for the kill objective of
	/// the weapon used. A crowned boss also counts for CROWN_KILLS.
	/// </summary>
	private void BossDeathHandler(bool iIsDramaticKill, WeaponID iWeaponID, BodyPart iBodyPart, bool iHadCrown)
	{
		AddToBossKillObjectives();
		AddToWeaponKillObjective(iWeaponID, 1);
		if (iHadCrown)
			AddToCrownObjectives(ObjectiveID.CROWN_KILLS);
	}
	
	private void UpdateXPHandler(float iXP, string iOldRank, bool iHasLeveledUp, bool iHasNewRank)
	{
		// The level is read from the player model, because the delegate's arguments carry XP and
		// rank titles but no level.
		CheckLevelObjectives(GameModel.instance.playerModel.playerInfo.level);
	}
	
	/// <summary>
	/// Reads the catalog in its order and puts back the saved states, progress, slots and counts;
	/// an objective's total grows with each prestige by its prestige mode.
	/// </summary>
	public void InitializeObjectiveModel( string iJSONString )
	{	
		// A null or empty save string is read as an empty object, so every objective starts HIDDEN
		// with no progress and all three slots empty.
		JsonData saved = J.Parse(string.IsNullOrEmpty(iJSONString) ? "{}" : iJSONString);
		Dictionary<string, int> savedStates = WeaponModel.SavedTable<int>(saved, "states");
		Dictionary<string, int> savedProgress = WeaponModel.SavedTable<int>(saved, "progress");
		J.Decode(saved, ref _prestigeModeCount, "prestige");
		J.Decode(saved, ref _numCollectedObjective, "collected");
		// All lookups are rebuilt from scratch, so calling this again replaces the earlier
		// catalog.
		allObjectiveInfo = new Dictionary<ObjectiveID, ObjectiveInfo>();
		orderOfObjective = new List<ObjectiveID>();
		bossKillObjective = new List<ObjectiveID>();
		weaponCustomizationObjective = new List<ObjectiveID>();
		moneyObjective = new List<ObjectiveID>();
		bossWakeUpObjective = new List<ObjectiveID>();
		weaponUpgradeObjective = new List<ObjectiveID>();
		JsonData objectives = J.Parse(((TextAsset)Resources.Load(GHConst.OBJECTIVE_INFO_FILE)).text);
		for (int i = 0; i < objectives.Count; i++)
		{
			JsonData entry = objectives[i];
			string key = (string)entry["id"];
			// prestigeModeCount is decoded above first, because the total depends on it. The saved
			// progress is kept, while the total is recomputed: totalProgress 10, prestigeMode 2
			// and count 3 give 10 × 2³ = 80. Enum.Parse throws for an id or category the enums
			// lack.
			ObjectiveInfo info = new ObjectiveInfo((ObjectiveID)Enum.Parse(typeof(ObjectiveID), key),
												   (ObjectiveCategory)Enum.Parse(typeof(ObjectiveCategory), (string)entry["category"]),
												   savedStates.ContainsKey(key) ? (ObjectiveState)savedStates[key] : ObjectiveState.HIDDEN,
												   JsonMapper.ToObject<string[]>(entry["title"].ToJson()),
												   JsonMapper.ToObject<string[]>(entry["description"].ToJson()),
												   (int)entry["rewardCoin"], (int)entry["rewardDiamond"], (int)entry["rewardHeart"], (int)entry["rewardXP"],
												   savedProgress.ContainsKey(key) ? savedProgress[key] : 0,
												   (int)entry["totalProgress"] * (int)Math.Pow((int)entry["prestigeMode"], prestigeModeCount),
												   (int)entry["skipDiamond"], (int)entry["prestigeMode"]);
			allObjectiveInfo[info.objectiveID] = info;
			orderOfObjective.Add(info.objectiveID);
			switch (info.objectiveCategory)
			{
				case ObjectiveCategory.BOSS_KILL: bossKillObjective.Add(info.objectiveID); break;
				case ObjectiveCategory.WEAPON_CUSTOMIZATION: weaponCustomizationObjective.Add(info.objectiveID); break;
				case ObjectiveCategory.MONEY: moneyObjective.Add(info.objectiveID); break;
				case ObjectiveCategory.BOSS_WAKE_UP: bossWakeUpObjective.Add(info.objectiveID); break;
				case ObjectiveCategory.WEAPON_UPGRADE: weaponUpgradeObjective.Add(info.objectiveID); break;
			}
		}
		// A slot missing from the save defaults to NONE.
		objectiveA = SavedSlot(saved, "a");
		objectiveB = SavedSlot(saved, "b");
		objectiveC = SavedSlot(saved, "c");
		totalNumObjective = allObjectiveInfo.Count;
		// Needs the player model loaded first, because this ends in InitChecks, which reads the
		// player's level. LoadGame initializes the player model before this model.
		CheckForNewObjectives();
	}
	
	private static ObjectiveID SavedSlot(JsonData iSaved, string iKey)
	{
		string id = "NONE";
		J.Decode(iSaved, ref id, iKey);
		return (ObjectiveID)Enum.Parse(typeof(ObjectiveID), id);
	}
	
	/// <summary>
	/// The objectives' states and progress, the slots and the counts, as the save string that
	/// InitializeObjectiveModel reads back.
	/// </summary>
	public string ToJSONString()
	{
		JsonData data = new JsonData();
		data["states"] = new JsonData();
		data["progress"] = new JsonData();
		foreach (ObjectiveInfo info in allObjectiveInfo.Values)
		{
			// States are written as ints, which InitializeObjectiveModel casts back to
			// ObjectiveState.
			data["states"][info.objectiveID.ToString()] = (int)info.objectiveState;
			data["progress"][info.objectiveID.ToString()] = info.currentProgress;
		}
		data["a"] = objectiveA.ToString();
		data["b"] = objectiveB.ToString();
		data["c"] = objectiveC.ToString();
		data["collected"] = numCollectedObjective;
		data["prestige"] = prestigeModeCount;
		return data.ToJson();
	}
	
	public ObjectiveInfo GetObjectiveInfo(ObjectiveID iObjectiveID)
	{
		return allObjectiveInfo[iObjectiveID];
	}
	
	/// <summary>
	/// Pays a completed objective's rewards and fills its slot with the next objective.
	/// </summary>
	public void CollectObjective(ObjectiveID iObjectiveID)
	{
		ObjectiveInfo info = allObjectiveInfo[iObjectiveID];
		// Only a COMPLETED objective pays; any other state returns without a change.
		if (info.objectiveState != ObjectiveState.COMPLETED)
			return;
		PlayerModel playerModel = GameModel.instance.playerModel;
		// Coins go through PlayerModel.AddCoins, which also feeds the money objectives. An XP
		// reward can level the player up and so move REACH_LEVEL.
		playerModel.AddReward(RewardID.COINS, info.rewardCoin, IncomeType.OBJECTIVE);
		playerModel.AddReward(RewardID.DIAMONDS, info.rewardDiamond, IncomeType.OBJECTIVE);
		playerModel.AddReward(RewardID.HEARTS, info.rewardHeart, IncomeType.OBJECTIVE);
		playerModel.AddReward(RewardID.XP, info.rewardXP, IncomeType.OBJECTIVE);
		info.CollectObjective(true);
		// Collected and skipped objectives are counted alike.
		numCollectedObjective++;
		CheckForNewObjectives();
		GameModel.instance.saveModel.SetNeedToSaveObjectiveModel();
	}
	
	/// <summary>
	/// Skips an active objective for its diamond price; with too few diamonds nothing happens.
	/// </summary>
	public bool SkipObjective(ObjectiveID iObjectiveID)
	{
		ObjectiveInfo info = allObjectiveInfo[iObjectiveID];
		PlayerModel playerModel = GameModel.instance.playerModel;
		// Returns false without charging when the objective is not ACTIVE or diamonds are short.
		// With skipDiamond 5 and 4 diamonds, nothing is spent.
		if (info.objectiveState != ObjectiveState.ACTIVE || playerModel.playerInfo.diamonds < info.skipDiamond)
			return false;
		playerModel.SpendDiamonds(info.skipDiamond);
		info.SkipObjective(true);
		numCollectedObjective++;
		CheckForNewObjectives();
		GameModel.instance.saveModel.SetNeedToSaveObjectiveModel();
		return true;
	}
	
	/// <summary>
	/// Each slot that is empty or holds a collected or skipped objective takes the next hidden one.
	/// </summary>
	private void CheckForNewObjectives()
	{
		// Slots are filled in the order A, B, C, each taking the earliest hidden objective in
		// catalog order at that moment.
		objectiveA = NextObjectiveFor(objectiveA);
		objectiveB = NextObjectiveFor(objectiveB);
		objectiveC = NextObjectiveFor(objectiveC);
		// The level check runs after the slots change, so a newly started level objective gets the
		// current level at once.
		InitChecks();
	}
	
	private ObjectiveID NextObjectiveFor(ObjectiveID iSlot)
	{
		// Any state other than COLLECTED or SKIPPED keeps the objective, so a completed one waits
		// in its slot until collected.
		if (iSlot != ObjectiveID.NONE && allObjectiveInfo[iSlot].objectiveState != ObjectiveState.COLLECTED
			&& allObjectiveInfo[iSlot].objectiveState != ObjectiveState.SKIPPED)
			return iSlot;
		// List.Find returns the enum's default value when no objective matches.
		ObjectiveID next = orderOfObjective.Find(iID => allObjectiveInfo[iID].objectiveState == ObjectiveState.HIDDEN);
		if (next == ObjectiveID.NONE)
			return ObjectiveID.NONE;
		allObjectiveInfo[next].StartObjective();
		newestObjective = next;
		return next;
	}
	
	/// <summary>
	/// Starts every objective again, from no progress, with totals grown by their prestige mode.
	/// </summary>
	public void ResetObjectiveForPrestige()
	{
		// The count is raised first. Each total is then multiplied once by its mode, matching the
		// load formula: with mode 2, a total of 20 at count 1 becomes 40 at count 2.
		prestigeModeCount++;
		numCollectedObjective = 0;
		// Emptying all slots lets CheckForNewObjectives refill all three from the start of the
		// catalog.
		objectiveA = objectiveB = objectiveC = ObjectiveID.NONE;
		foreach (ObjectiveInfo info in allObjectiveInfo.Values)
		{
			info.HideObjective();
			info.SetProgress(0);
			info.UpdateTotalProgress(info.totalProgress * info.prestigeMode);
		}
		CheckForNewObjectives();
		GameModel.instance.saveModel.SetNeedToSaveObjectiveModel();
	}
	
	private void TryAndSetProgress( ObjectiveID iObjectiveID, int iProgress)
	{
		// This sets rather than adds. Unknown IDs and objectives that are not ACTIVE are ignored,
		// so events before an objective starts do not count toward it.
		if (!allObjectiveInfo.ContainsKey(iObjectiveID) || allObjectiveInfo[iObjectiveID].objectiveState != ObjectiveState.ACTIVE)
			return;
		allObjectiveInfo[iObjectiveID].SetProgress(iProgress);
		GameModel.instance.saveModel.SetNeedToSaveObjectiveModel();
	}
	
	private void TryAndAddProgress( ObjectiveID iObjectiveID, int iProgress)
	{
		// An unknown ID is ignored before the lookup could throw.
		if (allObjectiveInfo.ContainsKey(iObjectiveID))
			TryAndSetProgress(iObjectiveID, allObjectiveInfo[iObjectiveID].currentProgress + iProgress);
	}
	
	private void TryAndResetProgress( ObjectiveID iObjectiveID )
	{
	}
	
	public void InitChecks()
	{
		PlayerInfo player = GameModel.instance.playerModel.playerInfo;
		CheckLevelObjectives(player.level);
	}
	
	public void CheckLevelObjectives( int currentLevel )
	{
		TryAndSetProgress(ObjectiveID.REACH_LEVEL, currentLevel);
	}
	
	public void CheckOwnedBossObjectives( int currentOwn )
	{
	}
	
	public void CheckCoinMultiObjective( double currentMulti, int currentIntMulti )
	{
		// The progress is the integer argument, which PlayerInfo.RecalculateMultiplier fills with
		// the bar's percentage, from 0 to 100.
		TryAndSetProgress(ObjectiveID.REACH_MULTIPLIER, currentIntMulti);
	}
	
	public void CheckOwnedUpgradesObjectives( int currentNumUpgrades )
	{
	}
	
	public void AddToBossKillObjectives()
	{		
		bossKillObjective.ForEach(iID => TryAndAddProgress(iID, 1));
	}
	
	public void AddToWeaponCustomizationObjectives()
	{
		weaponCustomizationObjective.ForEach(iID => TryAndAddProgress(iID, 1));
	}
	
	public void AddToMoneyObjectives( float iAmount)
	{
		// The amount is truncated on each call: 2.9 coins add 2.
		moneyObjective.ForEach(iID => TryAndAddProgress(iID, (int)iAmount));
	}
	
	public void AddToBossWakeUpObjectives()
	{
		bossWakeUpObjective.ForEach(iID => TryAndAddProgress(iID, 1));
	}
	
	public void AddToWeaponUpgradeObjectives()
	{
		weaponUpgradeObjective.ForEach(iID => TryAndAddProgress(iID, 1));
	}
	
	public void AddToScratchObjectives( ObjectiveID iID )
	{
		TryAndAddProgress(iID, 1);
	}
	
	public void AddToCrownObjectives( ObjectiveID iID )
	{
		TryAndAddProgress(iID, 1);
	}
	
	public void AddToDamageObjective( ObjectiveID iID, int iProgress )
	{
	}
	
	public void AddToTutorialObjective( ObjectiveID iID, int iProgress )
	{
	}
	
	public void AddToBossCustomizationObjective( ObjectiveID iID, int iProgress )
	{
		TryAndAddProgress(iID, iProgress);
	}
	
	public void AddToObjective( ObjectiveID iID, int iProgress )
	{
	}

	/// <summary>
	/// A weapon's kill objective is named after the weapon: KILL_WITH_ and its ID.
	/// </summary>
	public void AddToWeaponKillObjective( WeaponID iID , int iProgress )
	{
		ObjectiveID objective;
		// A weapon named X looks up KILL_WITH_X. A weapon with no such objective adds nothing.
		if (Enum.TryParse("KILL_WITH_" + iID, out objective))
			TryAndAddProgress(objective, iProgress);
	}
	
	public void ResetObjectiveProgress( ObjectiveID iID )
	{
	}
	
	public void PrintAllObjectives()
	{	
	}
	
	public void PrintAllCurrentObjectives()
	{
	}
	
	public void ActivateObjective(ObjectiveID iID)
	{
	}
}
