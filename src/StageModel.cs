using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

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
		InvokeRepeating("CheckArrivalStatus", 1f, 1f);
	}
	
	/// <summary>
	/// Reads the stages' saved states and construction start times from the save string that
	/// ToJSONString wrote; an empty string leaves every stage as the catalog has it.
	/// </summary>
	public void Initialize(string iJSONString)
	{
		JsonData saved = J.Parse(string.IsNullOrEmpty(iJSONString) ? "{}" : iJSONString);
		Dictionary<string, DateTime> startTimes = new Dictionary<string, DateTime>();
		foreach (KeyValuePair<string, long> pair in WeaponModel.SavedTable<long>(saved, "startTimes"))
			startTimes[pair.Key] = new DateTime(pair.Value);
		LoadAllStageInfo(WeaponModel.SavedTable<int>(saved, "states"), startTimes);
	}
	
	/// <summary>
	/// The stages' states and construction start times as the save string that Initialize reads back.
	/// </summary>
	public string ToJSONString()
	{
		JsonData data = new JsonData();
		data["states"] = new JsonData();
		data["startTimes"] = new JsonData();
		foreach (StageInfo info in allStageInfo.Values)
		{
			data["states"][info.stageID.ToString()] = (int)info.stageState;
			data["startTimes"][info.stageID.ToString()] = info.constructionStartTime.Ticks;
		}
		return data.ToJson();
	}
	
	public StageInfo GetStageInfo(StageID iStageID)
	{
		return allStageInfo[iStageID];
	}

	
	/// <summary>
	/// Saved states come keyed by string with int values, so in the save the stage IDs are text
	/// keys and the states are integer enum values.
	/// </summary>
	private void LoadAllStageInfo(Dictionary<string, int> iSavedStageStates, Dictionary<string, DateTime> iSavedStageConstructionStartTimes)
	{
		allStageInfo = new Dictionary<StageID, StageInfo>();
		allArrivingStages = new List<StageInfo>();
		JsonData stages = J.Parse(((TextAsset)Resources.Load(GHConst.STAGE_INFO_FILE)).text);
		for (int i = 0; i < stages.Count; i++)
		{
			JsonData entry = stages[i];
			string key = (string)entry["id"];
			StageState state = iSavedStageStates.ContainsKey(key) ? (StageState)iSavedStageStates[key] : (StageState)Enum.Parse(typeof(StageState), (string)entry["stageState"]);
			StageInfo info = new StageInfo((StageID)Enum.Parse(typeof(StageID), key), state,
										   (float)J.Number(entry["costCoins"]), (float)J.Number(entry["costSpeedUp"]),
										   iSavedStageConstructionStartTimes.ContainsKey(key) ? iSavedStageConstructionStartTimes[key] : DateTime.MinValue,
										   TimeSpan.FromSeconds(J.Number(entry["duration"])),
										   JsonMapper.ToObject<string[]>(entry["title"].ToJson()));
			allStageInfo[info.stageID] = info;
			if (state == StageState.UNDER_CONSTRUCTION)
				AddToArrivingStages(info);
		}
	}
	
	public void AddToArrivingStages( StageInfo stageInfo )
	{
		allArrivingStages.Add(stageInfo);
	}
	
	/// <summary>
	/// The stage is unlocked, whether its construction is over or it was never built, and saved.
	/// </summary>
	public void UnlockStage( StageInfo iStageInfo )
	{
		allArrivingStages.Remove(iStageInfo);
		iStageInfo.UnlockAfterConstruction();
		GameModel.instance.saveModel.SetNeedToSaveStageModel();
		if (doneArrivingStageDelegate != null)
			doneArrivingStageDelegate(iStageInfo);
	}
	
	/// <summary>
	/// Each second: a stage whose construction time is over is unlocked, the others show the time left.
	/// </summary>
	private void CheckArrivalStatus()
	{
		DateTime now = DateTime.Now + GameModel.instance.playerModel.playerInfo.deviceTimeOffset;
		for (int i = allArrivingStages.Count - 1; i >= 0; i--)
		{
			StageInfo info = allArrivingStages[i];
			TimeSpan left = info.constructionStartTime + info.constructionDuration - now;
			if (left <= TimeSpan.Zero)
				UnlockStage(info);
			else if (updateStageArrivalTimerDelegate != null)
			{
				left = TimeSpan.FromSeconds(Math.Ceiling(left.TotalSeconds));
				updateStageArrivalTimerDelegate(info, string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds));
			}
		}
	}
	
}
