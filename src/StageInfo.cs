/*
 * One stage's state, cost, title and construction timing, with a delegate that fires on each state
 * change. MakeStageAvailable starts construction, and UnlockAfterConstruction ends it.
 */
using UnityEngine;
using System;

public class StageInfo
{
	public delegate void StageStateChangedDelegate(StageID iStageID, StageState iStageState);
	
	public StageInfo.StageStateChangedDelegate stageStateChangedDelegate;
	
	private StageID _stageID;
	private StageState _stageState;
	private float _costCoins;
	private string[] _title;
	private string[] _description;
	
	public StageInfo(StageID iStageID, StageState iStageState, float iCostCoins, float iCostSpeedUp, 
					DateTime iConstructionStartTime, TimeSpan iConstructionDuration,
					string[] iTitle)
	{	
		stageID = iStageID;
		stageState = iStageState;
		costCoins = iCostCoins;
		constructionStartTime = iConstructionStartTime;
		constructionDuration = iConstructionDuration;
		title = iTitle;
	}
	
	public StageID stageID
	{
		get { return _stageID; } private set { _stageID = value; }
	}
	
	public StageState stageState
	{
		get { return _stageState; } private set { _stageState = value; }
	}
	
	public float costCoins
	{
		get { return _costCoins; } private set { _costCoins = value; }
	}
	
	public DateTime constructionStartTime
	{
		get; private set;
	}
	
	public TimeSpan constructionDuration
	{
		get; private set;
	}
	
	public string[] title
	{
		get { return _title; } private set { _title = value; }
	}
	
	public string[] description
	{
		get { return _description; } private set { _description = value; }
	}

	public void MakeStageAvailable()
	{
		stageState = StageState.UNDER_CONSTRUCTION;
		// Uses the device time offset, the same clock StageModel.CheckArrivalStatus measures the
		// remaining time with.
		constructionStartTime = DateTime.Now + GameModel.instance.playerModel.playerInfo.deviceTimeOffset;
		if (stageStateChangedDelegate != null)
			stageStateChangedDelegate(stageID, stageState);
	}
	
	public void UnlockAfterConstruction()
	{
		UnlockStage();
	}
	
	private void UnlockStage()
	{
		stageState = StageState.UNLOCKED;
		// The player's stage unlock count is raised before listeners hear of the change.
		GameModel.instance.playerModel.playerInfo.IncrementStageUnlockCount();
		if (stageStateChangedDelegate != null)
			stageStateChangedDelegate(stageID, stageState);
	}
}
