using UnityEngine;
using System;
using System.Collections.Generic;

public class StageModel : MonoBehaviour 
{
	public delegate void DoneArrivingStageDelegate(StageInfo iStageInfo);
	/// <summary>
	/// The timer arrives as text rather than a TimeSpan.
	/// </summary>
	public delegate void UpdateStageArrivalTimerDelegate(StageInfo iStageInfo, string iTimer);
	
	private Dictionary<StageID, StageInfo> allStageInfo;
	private List<StageInfo> allArrivingStages;
	
	public StageModel.DoneArrivingStageDelegate doneArrivingStageDelegate;
	public StageModel.UpdateStageArrivalTimerDelegate updateStageArrivalTimerDelegate;
	
	public void Start()
	{	
	}
	
	public void Initialize(string iJSONString)
	{
	}
	
	/// <summary>
	/// Saved states come keyed by string with int values, so in the save the stage IDs are text
	/// keys and the states are integer enum values.
	/// </summary>
	private void LoadAllStageInfo(Dictionary<string, int> iSavedStageStates, Dictionary<string, DateTime> iSavedStageConstructionStartTimes)
	{
	}
	
	public void AddToArrivingStages( StageInfo stageInfo )
	{
		
	}
	
	private void CheckArrivalStatus()
	{
		
	}
	
}
