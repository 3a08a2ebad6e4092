using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scene component for objectives. Awake stores this instance in a static field, so if there is
/// more than one in a scene, the last to wake replaces the others.
/// </summary>
public class ObjectiveModel : MonoBehaviour 
{
	private static ObjectiveModel sharedInstance;
		
	
	/// <summary>
	/// Objective info looked up by ID. The order is kept in the separate orderOfObjective list,
	/// because a Dictionary has no defined iteration order.
	/// </summary>
	private Dictionary<ObjectiveID, ObjectiveInfo> allObjectiveInfo;
	private List<ObjectiveID> orderOfObjective;
	
	/// <summary>
	/// Objective IDs split by the kind of event that advances them. Each list matches one of the
	/// parameterless AddTo... methods below.
	/// </summary>
	private List<ObjectiveID> bossKillObjective;
	private List<ObjectiveID> weaponCustomizationObjective;
	private List<ObjectiveID> moneyObjective;
	private List<ObjectiveID> bossWakeUpObjective;
	private List<ObjectiveID> weaponUpgradeObjective;
	
	
	/// <summary>
	/// Three objective slots read through objectiveA, objectiveB and objectiveC. Their setters are
	/// private, so only this class can reassign them.
	/// </summary>
	private ObjectiveID _objectiveA;
	private ObjectiveID _objectiveB;
	private ObjectiveID _objectiveC;
	private ObjectiveID _newestObjective;
	private int _numCollectedObjective;
	private int _savedNumObjective;	
	private int _totalNumObjective;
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
		// Overwrites any earlier instance held in the static field.
		sharedInstance = this;
	}
	
	private void Start()
	{		
	}
	
	public void InitializeObjectiveModel( string iJSONString )
	{	
	}
	
	private void CheckForNewObjectives()
	{
	}
	
	public void ResetObjectiveForPrestige()
	{
	}
	
	private void TryAndSetProgress( ObjectiveID iObjectiveID, int iProgress)
	{
	}
	
	private void TryAndAddProgress( ObjectiveID iObjectiveID, int iProgress)
	{
	}
	
	private void TryAndResetProgress( ObjectiveID iObjectiveID )
	{
	}
	
	public void InitChecks()
	{
	}
	
	public void CheckLevelObjectives( int currentLevel )
	{
	}
	
	public void CheckOwnedBossObjectives( int currentOwn )
	{
	}
	
	public void CheckCoinMultiObjective( double currentMulti, int currentIntMulti )
	{
	}
	
	public void CheckOwnedUpgradesObjectives( int currentNumUpgrades )
	{
	}
	
	public void AddToBossKillObjectives()
	{		
	}
	
	public void AddToWeaponCustomizationObjectives()
	{
	}
	
	public void AddToMoneyObjectives( float iAmount)
	{
	}
	
	public void AddToBossWakeUpObjectives()
	{
	}
	
	public void AddToWeaponUpgradeObjectives()
	{
	}
	
	public void AddToScratchObjectives( ObjectiveID iID )
	{
	}
	
	public void AddToCrownObjectives( ObjectiveID iID )
	{
	}
	
	public void AddToDamageObjective( ObjectiveID iID, int iProgress )
	{
	}
	
	public void AddToTutorialObjective( ObjectiveID iID, int iProgress )
	{
	}
	
	public void AddToBossCustomizationObjective( ObjectiveID iID, int iProgress )
	{
	}
	
	public void AddToObjective( ObjectiveID iID, int iProgress )
	{
	}

	public void AddToWeaponKillObjective( WeaponID iID , int iProgress )
	{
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
