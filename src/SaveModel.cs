using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;

/// <summary>
/// Holds one current SaveFile. WriteSaveFile is static and takes a Type, so it can write objects
/// other than a SaveFile.
/// </summary>
public class SaveModel : MonoBehaviour 
{
	public bool promptCopyRegularSaveFiles;
	private const int SAVEFILE_COUNT = 3;
	
	private SaveFile currentSaveFile;

	/// <summary>
	/// How many times the loaded game has been saved; 0 for a new game.
	/// </summary>
	public int saveCount
	{
		get { return currentSaveFile.saveCount; }
	}

	private void Awake()
	{
		currentSaveFile = new SaveFile();
	}
	
	/// <summary>
	/// Puts every model's state into the save file and writes it to the next of the rotating slots.
	/// </summary>
	public void SaveToSaveFile()
	{	
		currentSaveFile.playerInfoSaveString = GameModel.instance.playerModel.playerInfo.ToJSONString();
		currentSaveFile.weaponModelSaveString = GameModel.instance.weaponModel.ToJSONString();
		currentSaveFile.instantBattleModelSaveString = GameModel.instance.instantBattleModel.ToJSONString();
		currentSaveFile.adsModelSaveString = AdsModel.instance.ToJSONString();
		currentSaveFile.bossModelSaveString = GameModel.instance.bossModel.ToJSONString();
		currentSaveFile.stageModelSaveString = GameModel.instance.stageModel.ToJSONString();
		currentSaveFile.objectiveModelSaveString = GameModel.instance.objectiveModel.ToJSONString();
		currentSaveFile.narratorModelSaveString = GameModel.instance.narratorModel.ToJSONString();
		currentSaveFile.saveCount++;
		currentSaveFile.lastSavedVersion = GameModel.appVersion;
		currentSaveFile.Save();
	}
	
	/// <summary>
	/// Keeps the synced settings text, saved with the game and loaded at the next start.
	/// </summary>
	public void SetNeedToSaveServerVars(string iJSONString)
	{
		currentSaveFile.needToSaveServerVars = true;
		currentSaveFile.serverVarsSaveString = iJSONString;
	}
	
	public void SetNeedToSaveWeaponModel()
	{
		currentSaveFile.needToSaveWeaponModel = true;
	}
	
	public void SetNeedToSaveBossModel()
	{
	}
	
	public void SetNeedToSaveStageModel()
	{		
		currentSaveFile.needToSaveStageModel = true;
	}
	
	public void SetNeedToSaveObjectiveModel()
	{	
		currentSaveFile.needToSaveObjectiveModel = true;
	}
	
	/// <summary>
	/// Reads the save slots and keeps the newest one that can be read, so a damaged slot falls back
	/// to an older one and no readable slot means a new game; then hands each model its state.
	/// </summary>
	public void LoadGame()
	{
		for ( int slot = 0; slot < SAVEFILE_COUNT; slot++ )
		{
			SaveFile saveFile = ReadSaveFile(GHConst.SAVE_FILE_NAME + slot + GHConst.SAVE_FILE_NAME_EXTENSION);
			if ( saveFile != null && saveFile.saveCount > currentSaveFile.saveCount )
				currentSaveFile = saveFile;
		}
		
		GameModel gameModel = GameModel.instance;
		gameModel.serverVars.LoadFromJSON(((TextAsset)Resources.Load(GHConst.SERVER_VARS_FILE)).text, true);
		if ( !string.IsNullOrEmpty(currentSaveFile.serverVarsSaveString) )
			gameModel.serverVars.LoadFromJSON(currentSaveFile.serverVarsSaveString, false);
		gameModel.weaponModel.InitializeWeaponModel(currentSaveFile.weaponModelSaveString);
		gameModel.playerModel.InitializePlayerModel(currentSaveFile);
		gameModel.skinModel.Initialize(currentSaveFile);
		gameModel.instantBattleModel.LoadFromJSON(currentSaveFile.instantBattleModelSaveString);
		AdsModel.instance.Initialize(currentSaveFile.adsModelSaveString);
		gameModel.bossModel.Initialize(currentSaveFile.bossModelSaveString);
		gameModel.stageModel.Initialize(currentSaveFile.stageModelSaveString);
		gameModel.objectiveModel.InitializeObjectiveModel(currentSaveFile.objectiveModelSaveString);
		gameModel.narratorModel.Initialize(currentSaveFile.narratorModelSaveString);
	}

	public static void WriteSaveFile(string filename, object obj , Type iFileType)
	{		
		using ( FileStream stream = File.Create(Path.Combine(Application.persistentDataPath, filename)) )
			new BinaryFormatter().Serialize(stream, obj);
	}
	
	/// <summary>
	/// The save file in that slot, or null when it is missing or cannot be read.
	/// </summary>
	private static SaveFile ReadSaveFile(string filename)
	{
		string path = Path.Combine(Application.persistentDataPath, filename);
		if ( !File.Exists(path) )
			return null;
		try
		{
			using ( FileStream stream = File.OpenRead(path) )
				return new BinaryFormatter().Deserialize(stream) as SaveFile;
		}
		catch ( Exception exception )
		{
			Debug.LogWarning("Cannot read " + filename + ": " + exception.Message);
			return null;
		}
	}
	
	public void LoadDefaultLanguage()
	{
	}
}
