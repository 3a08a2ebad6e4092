/*
 * Loads the skin catalog, drops 17+ skins outside the rated-R game, and keeps the rest by ID and
 * grouped by category in catalog order. It listens for level-ups and reports each skin whose
 * unlock level was just reached.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class SkinModel : MonoBehaviour 
{
	public delegate void SkinUnlockedDelegate(SkinID skinID);
	
	public Dictionary<SkinID, SkinInfo> allSkinInfo;	
	
	private SkinInfo[][] skinInfoOrder;

	public SkinModel.SkinUnlockedDelegate skinUnlockedDelegate;
	
	public void Initialize(SaveFile iSaveFile)
	{
		LoadAllSkinInfo();
		PlayerInfo.updateXPDelegate += HandlePlayerXPChange;
	}

	private void OnDestroy()
	{
		PlayerInfo.updateXPDelegate -= HandlePlayerXPChange;
	}
	
	protected void HandlePlayerXPChange(float iXP, string OldRank, bool iHasLeveledUp, bool iHasNewRank)
	{	
		// Only level-ups count. LevelUp fires once per level, so with this exact match each
		// level's skins are reported even when one XP gain passes several levels.
		if (!iHasLeveledUp)
			return;
		int level = GameModel.instance.playerModel.playerInfo.level;
		foreach (SkinInfo info in allSkinInfo.Values)
			if (info.levelToUnlock == level && skinUnlockedDelegate != null)
				skinUnlockedDelegate(info.skinID);
	}
	
	/// <summary>
	/// Reads the skin catalog, ordered by category; the 17+ skins only in the rated-R game.
	/// </summary>
	private void LoadAllSkinInfo()
	{
		allSkinInfo = new Dictionary<SkinID, SkinInfo>();
		JsonData skins = J.Parse(((TextAsset)Resources.Load(GHConst.SKIN_INFO_FILE)).text);
		// One list per SkinCategory value, indexed by the category's int value.
		List<SkinInfo>[] byCategory = new List<SkinInfo>[Enum.GetValues(typeof(SkinCategory)).Length];
		for (int i = 0; i < byCategory.Length; i++)
			byCategory[i] = new List<SkinInfo>();
		for (int i = 0; i < skins.Count; i++)
		{
			JsonData entry = skins[i];
			SkinInfo info = new SkinInfo((SkinID)Enum.Parse(typeof(SkinID), (string)entry["id"]),
										 (SkinCategory)Enum.Parse(typeof(SkinCategory), (string)entry["category"]),
										 (float)J.Number(entry["cost"]),
										 JsonMapper.ToObject<string[]>(entry["names"].ToJson()),
										 (int)entry["levelToUnlock"],
										 (bool)entry["isSeventeenPlus"]);
			J.Decode(entry, ref info.tilingX, "tilingX");
			J.Decode(entry, ref info.tilingY, "tilingY");
			J.Decode(entry, ref info.offsetX, "offsetX");
			J.Decode(entry, ref info.offsetY, "offsetY");
			J.Decode(entry, ref info.rotation, "rotation");
			// Skipped skins are in neither the dictionary nor the category arrays.
			if (info.isSeventeenPlus && !GameModel.isRatedR)
				continue;
			allSkinInfo[info.skinID] = info;
			byCategory[(int)info.skinCategory].Add(info);
		}
		skinInfoOrder = new SkinInfo[byCategory.Length][];
		for (int i = 0; i < byCategory.Length; i++)
			skinInfoOrder[i] = byCategory[i].ToArray();
	}

	/// <summary>
	/// The skins of one category, in catalog order.
	/// </summary>
	public SkinInfo[] GetSkinsOfCategory(SkinCategory iSkinCategory)
	{
		// Returns the stored array itself, not a copy.
		return skinInfoOrder[(int)iSkinCategory];
	}

	public void PrintAllSkins()
	{
	}
}
