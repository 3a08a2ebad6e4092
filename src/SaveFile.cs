/*
 * A binary-serializable record of one save: the save count, the version that wrote it, and one
 * JSON string per model, with pending-change flags for some models. It implements ISerializable,
 * so the serialization constructor and GetObjectData must use the same keys. SaveModel fills the
 * strings, raises saveCount and calls Save.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;

[Serializable()]
public class SaveFile : ISerializable
{			
	public string lastSavedVersion;
	/// <summary>
	/// Raised before each write. On load, the readable slot with the highest count wins.
	/// </summary>
	public int saveCount;
	public string masterSaveString;
	
	public string lastUsedTexture;
	public string playerInfoSaveString;
	public bool needToSaveServerVars;
	public string serverVarsSaveString;
	public bool needToSaveWeaponModel;
	public string weaponModelSaveString;
	public bool needToSaveBossModel;
	public string  stageModelSaveString;
	public bool needToSaveStageModel;
	public string bossModelSaveString;
	public string adsModelSaveString;
	public string instantBattleModelSaveString;
	public string gameModelSaveString;
	public bool needToSaveNarratorModel;
	public string narratorModelSaveString;
	public bool needToSaveObjectiveModel;
	public string objectiveModelSaveString;



	public SaveFile(){}
	
	/// <summary>
	/// SerializationInfo getters throw for a missing key, so a file written without one of these
	/// fails to load. SaveModel.ReadSaveFile then treats that slot as unreadable.
	/// </summary>
	public SaveFile(SerializationInfo info, StreamingContext context)
	{
		lastSavedVersion = info.GetString("lastSavedVersion");
		saveCount = info.GetInt32("saveCount");
		masterSaveString = info.GetString("masterSaveString");
		lastUsedTexture = info.GetString("lastUsedTexture");
		playerInfoSaveString = info.GetString("playerInfoSaveString");
		needToSaveServerVars = info.GetBoolean("needToSaveServerVars");
		serverVarsSaveString = info.GetString("serverVarsSaveString");
		needToSaveWeaponModel = info.GetBoolean("needToSaveWeaponModel");
		weaponModelSaveString = info.GetString("weaponModelSaveString");
		needToSaveBossModel = info.GetBoolean("needToSaveBossModel");
		stageModelSaveString = info.GetString("stageModelSaveString");
		needToSaveStageModel = info.GetBoolean("needToSaveStageModel");
		bossModelSaveString = info.GetString("bossModelSaveString");
		adsModelSaveString = info.GetString("adsModelSaveString");
		instantBattleModelSaveString = info.GetString("instantBattleModelSaveString");
		gameModelSaveString = info.GetString("gameModelSaveString");
		needToSaveNarratorModel = info.GetBoolean("needToSaveNarratorModel");
		narratorModelSaveString = info.GetString("narratorModelSaveString");
		needToSaveObjectiveModel = info.GetBoolean("needToSaveObjectiveModel");
		objectiveModelSaveString = info.GetString("objectiveModelSaveString");
	}
	
	/// <summary>
	/// Keys must match the constructor's reads.
	/// </summary>
	void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue("lastSavedVersion", lastSavedVersion);
		info.AddValue("saveCount", saveCount);
		info.AddValue("masterSaveString", masterSaveString);
		info.AddValue("lastUsedTexture", lastUsedTexture);
		info.AddValue("playerInfoSaveString", playerInfoSaveString);
		info.AddValue("needToSaveServerVars", needToSaveServerVars);
		info.AddValue("serverVarsSaveString", serverVarsSaveString);
		info.AddValue("needToSaveWeaponModel", needToSaveWeaponModel);
		info.AddValue("weaponModelSaveString", weaponModelSaveString);
		info.AddValue("needToSaveBossModel", needToSaveBossModel);
		info.AddValue("stageModelSaveString", stageModelSaveString);
		info.AddValue("needToSaveStageModel", needToSaveStageModel);
		info.AddValue("bossModelSaveString", bossModelSaveString);
		info.AddValue("adsModelSaveString", adsModelSaveString);
		info.AddValue("instantBattleModelSaveString", instantBattleModelSaveString);
		info.AddValue("gameModelSaveString", gameModelSaveString);
		info.AddValue("needToSaveNarratorModel", needToSaveNarratorModel);
		info.AddValue("narratorModelSaveString", narratorModelSaveString);
		info.AddValue("needToSaveObjectiveModel", needToSaveObjectiveModel);
		info.AddValue("objectiveModelSaveString", objectiveModelSaveString);
	}

	/// <summary>
	/// Writes this file to the slot its save count picks, so the last three saves are kept.
	/// </summary>
	public void Save()
	{
		// Example: with a slot count of 3, saveCount 7 writes slot 1 and the next save, 8, writes
		// slot 2, each slot overwritten in turn.
		SaveModel.WriteSaveFile(GHConst.SAVE_FILE_NAME + (saveCount % GHConst.SAVE_FILE_COUNT) + GHConst.SAVE_FILE_NAME_EXTENSION, this, typeof(SaveFile));
	}
}
