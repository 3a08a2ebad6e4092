using UnityEngine;
using System;
using DG.Tweening;
using System.Runtime.Serialization;

/// <summary>
/// Implements ISerializable, so formatters write the object through GetObjectData and read it back
/// through the (SerializationInfo, StreamingContext) constructor. A field that is not handled in
/// those two members is not persisted.
/// </summary>
[Serializable()]
public class SaveFile : ISerializable
{			
	public string lastSavedVersion;
	public int saveCount;
	public string masterSaveString;
	
	public string lastUsedTexture;
	/// <summary>
	/// Each model's state is kept as a single string, several of them paired with a needToSave
	/// flag.
	/// </summary>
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



	/// <summary>
	/// Used to create a new file in code. Deserialization goes through the other constructor.
	/// </summary>
	public SaveFile(){}
	
	public SaveFile(SerializationInfo info, StreamingContext context)
	{
	}
	
	void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
	{
	}

	public void Save()
	{
	}
}
