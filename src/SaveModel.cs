using UnityEngine;
using System;
using DG.Tweening;
using ExitGames.Client.Photon;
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

		private void Awake()
	{
	}
	
	public void SaveToSaveFile()
	{	
	}
	
	public void SetNeedToSaveServerVars()
	{
	}
	
	public void SetNeedToSaveWeaponModel()
	{
	}
	
	public void SetNeedToSaveBossModel()
	{
	}
	
	public void SetNeedToSaveStageModel()
	{		
	}
	
	public void SetNeedToSaveObjectiveModel()
	{	
	}
	
	public void LoadGame()
	{
	}

	public static void WriteSaveFile(string filename, object obj , Type iFileType)
	{		
	}
	
	public void LoadDefaultLanguage()
	{
	}
}
