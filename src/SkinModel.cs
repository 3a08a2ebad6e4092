using UnityEngine;
using System.Collections.Generic;

public class SkinModel : MonoBehaviour 
{
	public delegate void SkinUnlockedDelegate(SkinID skinID);
	
	public Dictionary<SkinID, SkinInfo> allSkinInfo;	
	
	/// <summary>
	/// Jagged array: each inner array has its own length, so rows can differ in size.
	/// </summary>
	private SkinInfo[][] skinInfoOrder;

	public SkinModel.SkinUnlockedDelegate skinUnlockedDelegate;
	
	public void Initialize(SaveFile iSaveFile)
	{
	}
	
	/// <summary>
	/// The signature matches PlayerInfo.UpdateXPDelegate, so this method can subscribe to the
	/// static updateXPDelegate.
	/// </summary>
	protected void HandlePlayerXPChange(float iXP, string OldRank, bool iHasLeveledUp, bool iHasNewRank)
	{	
	}
	
	private void LoadAllSkinInfo()
	{
	}

	public void PrintAllSkins()
	{
	}
}
