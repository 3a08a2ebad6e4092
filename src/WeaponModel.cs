/*
 * Central MonoBehaviour store for weapon data. Dictionaries map WeaponID to WeaponInfo and
 * WeaponCustomizationInfo, and map WeaponPartID to WeaponPartInfo. Lists track weapons being
 * assembled and their timer SpriteTexts. In Awake it creates the needed-part counter. Drop-chance
 * updates can be deferred with a 0.2 second Invoke. WeaponPartInfo, defined below, keeps one
 * part's ID, sell price, count and drop chance behind private setters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class WeaponModel : MonoBehaviour
{
	/// <summary>
	/// Public mutable dictionary shared by every holder of this component. Indexing a WeaponID that
	/// is absent throws KeyNotFoundException, while TryGetValue just returns false.
	/// </summary>
	public Dictionary<WeaponID, WeaponInfo> allWeaponInfo;
	public List<WeaponInfo> allAssemblingWeapons;
	public List<SpriteText> allAssemblingWeaponTimerText;
	public Dictionary<WeaponPartID, WeaponPartInfo> allWeaponPartInfo;
	/// <summary>
	/// Private; Awake creates it.
	/// </summary>
	Dictionary<WeaponPartID , int> weaponPartNeedCount;
	public Dictionary<WeaponID, WeaponCustomizationInfo> allWeaponCustomizationInfo;
	WeaponInfo[][] weaponInfoOrder;
	/// <summary>
	/// Raised with the WeaponInfo that the event concerns. It stays null until a listener is
	/// assigned.
	/// </summary>
	public DoneAssemblingDelegate doneAssemblingDelegate;
	public delegate void DoneAssemblingDelegate(WeaponInfo iWeaponInfo);
	/// <summary>
	/// Receives the WeaponInfo together with its timer as a string, ready for a SpriteText.
	/// </summary>
	public UpdateAssembleTimerDelegate updateAssembleTimerDelegate;
	public delegate void UpdateAssembleTimerDelegate(WeaponInfo iWeaponInfo, string iTimer);

	void Awake()
	{
		// The counter exists before InitializeWeaponModel runs. The part-count delegate is left to
		// the views: UpdateWeaponPartCountByOffset is what changes a count and raises it.
		weaponPartNeedCount = new Dictionary<WeaponPartID , int>();
	}

	/// <summary>
	/// Initializes the weapon model.
	/// </summary>
	/// <param name="iJSONString">The i JSON string.</param>
	public void InitializeWeaponModel(string iJSONString)
	{
		JsonData saved = J.Parse(string.IsNullOrEmpty(iJSONString) ? "{}" : iJSONString);
		Dictionary<string, DateTime> assembleStartTimes = new Dictionary<string, DateTime>();
		foreach (KeyValuePair<string, long> pair in SavedTable<long>(saved, "assembleStartTimes"))
			assembleStartTimes[pair.Key] = new DateTime(pair.Value);
		LoadAllWeaponPartInfo(SavedTable<int>(saved, "partCounts"));
		LoadAllWeaponInfo(SavedTable<int>(saved, "levels"), assembleStartTimes, SavedTable<int>(saved, "skins"), SavedTable<bool>(saved, "newWeapons"));

		allWeaponCustomizationInfo = new Dictionary<WeaponID, WeaponCustomizationInfo>();
		JsonData customizations = J.Parse(((TextAsset)Resources.Load(GHConst.WEAPON_CUSTOMIZATION_INFO_FILE)).text);
		for (int i = 0; i < customizations.Count; i++)
		{
			JsonData entry = customizations[i];
			WeaponID weaponID = (WeaponID)Enum.Parse(typeof(WeaponID), (string)entry["weaponID"]);
			if (!allWeaponCustomizationInfo.ContainsKey(weaponID))
				allWeaponCustomizationInfo[weaponID] = new WeaponCustomizationInfo(weaponID);
			CustomizationType type = (CustomizationType)Enum.Parse(typeof(CustomizationType), (string)entry["type"]);
			Type enumType = Type.GetType("Weapon" + type.ToString().Substring(0, 1) + type.ToString().Substring(1).ToLower() + "ID");
			allWeaponCustomizationInfo[weaponID].AddCustomization(type, enumType, Enum.Parse(enumType, (string)entry["value"]),
				(int)entry["costCoins"], (int)entry["costDiamonds"], JsonMapper.ToObject<string[]>(entry["name"].ToJson()));
		}

		InvokeRepeating("CheckAssemblingStatus", 1f, 1f);
		UpdateDropChanceArray();
	}

	/// <summary>
	/// One table of the save string, by the ID's name.
	/// </summary>
	public static Dictionary<string, T> SavedTable<T>(JsonData iSaved, string iKey)
	{
		return iSaved.ContainsKey(iKey) ? JsonMapper.ToObject<Dictionary<string, T>>(iSaved[iKey].ToJson()) : new Dictionary<string, T>();
	}

	/// <summary>
	/// The weapons and parts as the save string that InitializeWeaponModel reads back.
	/// </summary>
	public string ToJSONString()
	{
		JsonData data = new JsonData();
		data["levels"] = new JsonData();
		data["assembleStartTimes"] = new JsonData();
		data["skins"] = new JsonData();
		data["newWeapons"] = new JsonData();
		data["partCounts"] = new JsonData();
		foreach (WeaponInfo info in allWeaponInfo.Values)
		{
			string key = info.weaponID.ToString();
			data["levels"][key] = (int)info.weaponLevel;
			data["assembleStartTimes"][key] = info.assembleStartTime.Ticks;
			data["skins"][key] = (int)info.skinID;
			data["newWeapons"][key] = info.isWeaponNew;
		}
		foreach (WeaponPartInfo part in allWeaponPartInfo.Values)
			data["partCounts"][part.weaponPartID.ToString()] = part.count;
		return data.ToJson();
	}

	/// <summary>
	/// Loads all weapon info.
	/// </summary>
	/// <param name="iSavedWeaponLevels">The i saved weapon levels.</param>
	/// <param name="iWeaponAssembleStartTime">The i weapon assemble start time.</param>
	/// <param name="iSavedWeaponSkins">The i saved weapon skins.</param>
	void LoadAllWeaponInfo(Dictionary<string, int> iSavedWeaponLevels, Dictionary<string, DateTime> iWeaponAssembleStartTime, Dictionary<string, int> iSavedWeaponSkins, Dictionary<string, bool> iSavedNewWeapons)
	{
		allWeaponInfo = new Dictionary<WeaponID, WeaponInfo>();
		allAssemblingWeapons = new List<WeaponInfo>();
		allAssemblingWeaponTimerText = new List<SpriteText>();
		JsonData weapons = J.Parse(((TextAsset)Resources.Load(GHConst.WEAPON_INFO_FILE)).text);
		for (int i = 0; i < weapons.Count; i++)
		{
			JsonData entry = weapons[i];
			string key = (string)entry["id"];
			int level = iSavedWeaponLevels.ContainsKey(key) ? iSavedWeaponLevels[key] : (int)entry["level"];
			int skin = iSavedWeaponSkins.ContainsKey(key) ? iSavedWeaponSkins[key] : (int)Enum.Parse(typeof(SkinID), (string)entry["skinID"]);
			WeaponInfo info = new WeaponInfo((WeaponID)Enum.Parse(typeof(WeaponID), key),
											 (WeaponCategory)Enum.Parse(typeof(WeaponCategory), (string)entry["category"]),
											 (float)J.Number(entry["costCoin"]),
											 (bool)entry["isRatedR"],
											 (float)J.Number(entry["costUpgrade"]),
											 (WeaponLevel)level,
											 (float)J.Number(entry["assembleTime"]),
											 JsonMapper.ToObject<string[]>(entry["displayName"].ToJson()),
											 iWeaponAssembleStartTime.ContainsKey(key) ? iWeaponAssembleStartTime[key] : DateTime.MinValue,
											 iSavedNewWeapons.ContainsKey(key) && iSavedNewWeapons[key],
											 (bool)entry["isCustomizable"],
											 (SkinID)skin);
			allWeaponInfo[info.weaponID] = info;
			if (entry.ContainsKey("parts"))
			{
				WeaponPartID[] parts = new WeaponPartID[GHConst.WEAPON_PARTS_PER_WEAPON];
				int[] counts = JsonMapper.ToObject<int[]>(entry["partsCount"].ToJson());
				for (int p = 0; p < parts.Length; p++)
					parts[p] = (WeaponPartID)Enum.Parse(typeof(WeaponPartID), (string)entry["parts"][p]);
				info.SetWeaponParts(parts[0], parts[1], parts[2], counts[0], counts[1], counts[2]);
				if (!info.isUnlocked && !info.isAssembling && WeaponManagerHandler.HasWeaponManager(info.weaponID))
					for (int p = 0; p < parts.Length; p++)
						IncrementWeaponPartNeedCount(parts[p], counts[p]);
			}
			if (info.isAssembling)
				StartAssemblingOneWeapon(info, true);
		}
	}

	/// <summary>
	/// Loads all weapon part info.
	/// </summary>
	/// <param name="iSavedWeaponPartCount">The i saved weapon part count.</param>
	void LoadAllWeaponPartInfo(Dictionary<string, int> iSavedWeaponPartCount)
	{
		allWeaponPartInfo = new Dictionary<WeaponPartID, WeaponPartInfo>();
		JsonData parts = J.Parse(((TextAsset)Resources.Load(GHConst.WEAPON_PART_INFO_FILE)).text);
		for (int i = 0; i < parts.Count; i++)
		{
			JsonData entry = parts[i];
			string key = (string)entry["id"];
			WeaponPartID partID = (WeaponPartID)Enum.Parse(typeof(WeaponPartID), key);
			weaponPartNeedCount[partID] = 0;
			allWeaponPartInfo[partID] = new WeaponPartInfo(partID,
														   (float)J.Number(entry["costDiamond"]),
														   (float)J.Number(entry["sellPrice"]),
														   JsonMapper.ToObject<string[]>(entry["name"].ToJson()),
														   iSavedWeaponPartCount.ContainsKey(key) ? iSavedWeaponPartCount[key] : (int)entry["count"]);
		}
	}

	/// <summary>
	/// Sets the weapon's level.
	/// </summary>
	/// <param name="iWeaponID">The i weapon ID.</param>
	/// <param name="iWeaponLevel">The i weapon level.</param>
	public void SetWeaponLevel(WeaponID iWeaponID, WeaponLevel iWeaponLevel)
	{
		allWeaponInfo[iWeaponID].SetLevel(iWeaponLevel);
	}

	/// <summary>
	/// Updates the weapon part count by offset.
	/// </summary>
	/// <param name="iWeaponPartID">The i weapon part ID.</param>
	/// <param name="iCount">The i count.</param>
	public void UpdateWeaponPartCountByOffset(WeaponPartID iWeaponPartID, int iCount)
	{
		allWeaponPartInfo[iWeaponPartID].UpdateCountByOffset(iCount);
		GameModel.instance.saveModel.SetNeedToSaveWeaponModel();
		UpdateDropChanceArraySoon();
	}

	/// <summary>
	/// Increments the weapon part.
	/// </summary>
	/// <param name="iWeaponPartID">The i weapon part ID.</param>
	public void IncrementWeaponPart(WeaponPartID iWeaponPartID)
	{
		UpdateWeaponPartCountByOffset(iWeaponPartID, 1);
		GameModel.instance.playerModel.playerInfo.IncrementTotalWeaponPartCollected();
	}

	/// <summary>
	/// Seconds left until the weapon is assembled: all of its assemble time when it is not being
	/// assembled.
	/// </summary>
	public double GetAssembleTimeLeft(WeaponInfo iWeaponInfo)
	{
		if (!iWeaponInfo.isAssembling)
			return iWeaponInfo.assembleTime;
		DateTime now = DateTime.Now + GameModel.instance.playerModel.playerInfo.deviceTimeOffset;
		return iWeaponInfo.assembleTime - (now - iWeaponInfo.assembleStartTime).TotalSeconds;
	}

	/// <summary>
	/// Diamonds to have the weapon now: its time left at the speed-up ratio; before assembling, the
	/// whole time at the get-it-now ratio and the parts still missing at their price.
	/// </summary>
	public int GetCollectWeaponNowCost(WeaponID iWeaponID)
	{
		WeaponInfo info = allWeaponInfo[iWeaponID];
		ServerVars serverVars = GameModel.instance.serverVars;
		double timeCost = Math.Max(0, GetAssembleTimeLeft(info)) / serverVars.speedUpCostDiamondRatio;
		if (info.isAssembling)
			return (int)Math.Ceiling(timeCost);
		double cost = timeCost * serverVars.getUniqueWeaponNowSpeedUpCostRatio;
		for (int i = 0; i < GHConst.WEAPON_PARTS_PER_WEAPON; i++)
		{
			WeaponPartInfo part = allWeaponPartInfo[info.GetWeaponPart(i)];
			cost += Math.Max(0, info.GetWeaponPartCount(i) - part.count) * part.costDiamond;
		}
		return (int)Math.Ceiling(cost);
	}

	/// <summary>
	/// Checks the assembling status.
	/// </summary>
	void CheckAssemblingStatus()
	{
		for (int i = allAssemblingWeapons.Count - 1; i >= 0; i--)
		{
			WeaponInfo info = allAssemblingWeapons[i];
			double secondsLeft = GetAssembleTimeLeft(info);
			if (secondsLeft <= 0)
			{
				allAssemblingWeapons.RemoveAt(i);
				info.FinishAssembling();
				GameModel.instance.playerModel.UpdateCoinsRate();
				GameModel.instance.saveModel.SetNeedToSaveWeaponModel();
				if (doneAssemblingDelegate != null)
					doneAssemblingDelegate(info);
			}
			else if (updateAssembleTimerDelegate != null)
			{
				TimeSpan left = TimeSpan.FromSeconds(Math.Ceiling(secondsLeft));
				updateAssembleTimerDelegate(info, string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds));
			}
		}
	}

	/// <summary>
	/// Assembles the weapon.
	/// </summary>
	/// <param name="iWeaponID">The i weapon ID.</param>
	public void AssembleWeapon(WeaponID iWeaponID)
	{
		WeaponInfo info = allWeaponInfo[iWeaponID];
		for (int i = 0; i < GHConst.WEAPON_PARTS_PER_WEAPON; i++)
			if (allWeaponPartInfo[info.GetWeaponPart(i)].count < info.GetWeaponPartCount(i))
				return;
		for (int i = 0; i < GHConst.WEAPON_PARTS_PER_WEAPON; i++)
		{
			IncrementWeaponPartNeedCount(info.GetWeaponPart(i), -info.GetWeaponPartCount(i));
			UpdateWeaponPartCountByOffset(info.GetWeaponPart(i), -info.GetWeaponPartCount(i));
		}
		StartAssemblingOneWeapon(info, false);
	}

	/// <summary>
	/// Starts the assembling one weapon.
	/// </summary>
	/// <param name="iWeaponInfo">The i weapon info.</param>
	/// <param name="iResumeAssembling">if set to <c>true</c> [i resume assembling].</param>
	public void StartAssemblingOneWeapon(WeaponInfo iWeaponInfo, bool iResumeAssembling)
	{
		if (!iResumeAssembling)
		{
			iWeaponInfo.StartAssembling();
			GameModel.instance.saveModel.SetNeedToSaveWeaponModel();
		}
		allAssemblingWeapons.Add(iWeaponInfo);
	}

	/// <summary>
	/// Collects the weapon now.
	/// </summary>
	/// <param name="iWeaponID">The i weapon ID.</param>
	public void CollectWeaponNow(WeaponID iWeaponID)
	{
		if (!GameModel.instance.isConnectedToGHServer)
		{
			HUD.instance.panelModel.ShowAlertPanel(Localization.Localize("NO_INTERNET_TITLE"), Localization.Localize("NO_INTERNET_DESCRIPTION"),
				Localization.Localize("YES"), CloseCollectWeaponNoInternetPanel, null, null);
			return;
		}
		WeaponInfo info = allWeaponInfo[iWeaponID];
		int cost = GetCollectWeaponNowCost(iWeaponID);
		PlayerModel playerModel = GameModel.instance.playerModel;
		if (playerModel.playerInfo.diamonds < cost)
		{
			IAPModel.instance.ShowFundingPanel(true, cost - playerModel.playerInfo.diamonds, IAPConvertType.SPEED_UP, iWeaponID.ToString());
			return;
		}
		playerModel.SpendDiamonds(cost);
		StatsModel.instance.IncrementDiamondSpentAssembleSpeedUp(cost);
		playerModel.playerInfo.IncrementWeaponsSpedUp();
		if (!info.isAssembling)
		{
			for (int i = 0; i < GHConst.WEAPON_PARTS_PER_WEAPON; i++)
			{
				WeaponPartID partID = info.GetWeaponPart(i);
				IncrementWeaponPartNeedCount(partID, -info.GetWeaponPartCount(i));
				UpdateWeaponPartCountByOffset(partID, -Math.Min(info.GetWeaponPartCount(i), allWeaponPartInfo[partID].count));
			}
			info.StartAssembling();
			allAssemblingWeapons.Add(info);
		}
		info.assembleStartTime = info.assembleStartTime.AddSeconds(-info.assembleTime);
		CheckAssemblingStatus();
	}

	/// <summary>
	/// Closes the collect weapon no internet panel.
	/// </summary>
	void CloseCollectWeaponNoInternetPanel(PanelScript iPanelScript)
	{
		Destroy(iPanelScript.gameObject);
	}

	/// <summary>
	/// Whether a weapon with something in play is assembled from the part; the parts of the others
	/// neither drop nor are sold.
	/// </summary>
	public bool IsWeaponPartInPlay(WeaponPartID iWeaponPartID)
	{
		foreach (WeaponInfo info in allWeaponInfo.Values)
			for (int i = 0; info.requiresParts && i < GHConst.WEAPON_PARTS_PER_WEAPON; i++)
				if (info.GetWeaponPart(i) == iWeaponPartID && WeaponManagerHandler.HasWeaponManager(info.weaponID))
					return true;
		return false;
	}

	/// <summary>
	/// Sells the weapon part.
	/// </summary>
	/// <param name="iWeaponPartID">The i weapon part ID.</param>
	public void SellWeaponPart(WeaponPartID iWeaponPartID)
	{
		WeaponPartInfo part = allWeaponPartInfo[iWeaponPartID];
		if (part.count <= 0)
			return;
		UpdateWeaponPartCountByOffset(iWeaponPartID, -1);
		GameModel.instance.playerModel.AddCoins(part.sellPrice, IncomeType.WEAPON_PART_SOLD);
	}

	/// <summary>
	/// Buys one part for its diamonds; with too few diamonds nothing is bought and the funding
	/// panel offers the diamonds missing.
	/// </summary>
	public void BuyWeaponPart(WeaponPartID iWeaponPartID)
	{
		WeaponPartInfo part = allWeaponPartInfo[iWeaponPartID];
		PlayerModel playerModel = GameModel.instance.playerModel;
		if (playerModel.playerInfo.diamonds < part.costDiamond)
		{
			IAPModel.instance.ShowFundingPanel(true, part.costDiamond - playerModel.playerInfo.diamonds, IAPConvertType.WEAPON_PART, iWeaponPartID.ToString());
			return;
		}
		playerModel.SpendDiamonds(part.costDiamond);
		if (weaponPartNeedCount[iWeaponPartID] > 0)
			StatsModel.instance.IncrementDiamondSpentWeaponPartsUnique(part.costDiamond);
		else
			StatsModel.instance.IncrementDiamondSpentWeaopnPartsCommon(part.costDiamond);
		IncrementWeaponPart(iWeaponPartID);
	}

	/// <summary>
	/// Increments the weapon part need count.
	/// </summary>
	/// <param name="iWeaponPartID">The i weapon part ID.</param>
	/// <param name="iOffset">The i offset.</param>
	void IncrementWeaponPartNeedCount(WeaponPartID iWeaponPartID, int iOffset)
	{
		weaponPartNeedCount[iWeaponPartID] += iOffset;
	}

	/// <summary>
	/// Spreads the boss's part drop chance over the parts by how many of each the locked unique
	/// weapons still lack; no part gets more than the maximum chance.
	/// </summary>
	void UpdateDropChanceArray()
	{
		ServerVars serverVars = GameModel.instance.serverVars;
		int totalLacking = 0;
		foreach (WeaponPartInfo part in allWeaponPartInfo.Values)
			totalLacking += Math.Max(0, weaponPartNeedCount[part.weaponPartID] - part.count);
		dropChanceArray = new float[GHConst.WEAPON_PART_ID_COUNT];
		foreach (WeaponPartInfo part in allWeaponPartInfo.Values)
		{
			int lacking = Math.Max(0, weaponPartNeedCount[part.weaponPartID] - part.count);
			float chance = totalLacking == 0 ? 0f : Mathf.Min(serverVars.bossWeaponPartDropChance * lacking / totalLacking, serverVars.bossWeaponPartDropChanceMax);
			part.SetDropChance(chance);
			dropChanceArray[(int)part.weaponPartID] = chance;
		}
	}

	/// <summary>
	/// Invoke finds the method by its name string. Renaming UpdateDropChanceArray without changing
	/// the string makes the call do nothing at runtime apart from a Unity error log. Each call
	/// schedules its own run, so three calls within 0.2 seconds produce three updates.
	/// </summary>
	void UpdateDropChanceArraySoon()
	{
		Invoke("UpdateDropChanceArray", 0.2f);
	}

    private float[] fastAssembleArray;
    private WeaponID[] fastAssembleWeapons;
    private float[] dropChanceArray;
}

/// <summary>
/// Plain data object for one weapon part. Its properties can be read publicly but only changed by
/// its own members.
/// </summary>
public class WeaponPartInfo
{
    private float _costDiamond;
    private string[] displayName;

    public float costDiamond {
        get { return this._costDiamond; }
    }

    /// <summary>
    /// The name in the game's language (the first one when that language has none).
    /// </summary>
    public string displayNameText {
        get {
            int language = (int)GameModel.language;
            return language < displayName.Length ? displayName[language] : displayName[0];
        }
    }
    /// <summary>
    /// Static, so one handler serves every part instance; raised with the part's new count.
    /// </summary>
    public static WeaponPartCountChangedDelegate weaponPartCountChangedDelegate;

    public delegate void WeaponPartCountChangedDelegate(WeaponPartID iWeaponPartID, int iCount);

    private WeaponPartID _weaponPartID;
    private float _sellPrice;
    private int _count;
    private float _dropChance;

    public WeaponPartID weaponPartID {
        get {
            return this._weaponPartID;
        }
        
        private set {
            this._weaponPartID = value;
        }
    }

    public float sellPrice {
        get {
            return this._sellPrice;
        }
        
        private set {
            this._sellPrice = value;
        }
    }

    /// <summary>
    /// External code can read the count. Changing it has to go through a method of this class,
    /// because the setter is private.
    /// </summary>
    public int count {
        get {
            return this._count;
        }
        
        private set {
            this._count = value;
        }
    }

    public float dropChance {
        get {
            return this._dropChance;
        }
        
        private set {
            this._dropChance = value;
        }
    }

    /// <summary>
    /// The part's sprite is named after its ID.
    /// </summary>
    public string spriteName {
        get {
            return this._weaponPartID.ToString();
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="WeaponPartInfo"/> class.
    /// </summary>
    public WeaponPartInfo(WeaponPartID iWeaponPartID,
                          float iCostDiamond,
                          float iSellPrice,
                          string[] iName,
                          int count)
    {
        // Arrays are reference types, so this stores the caller's array itself, not a copy. Later
        // edits to that array show through here.
        this.displayName = iName;
        this.weaponPartID = iWeaponPartID;
        this._costDiamond = iCostDiamond;
        this.sellPrice = iSellPrice;
        this.count = count;
    }

    /// <summary>
    /// Updates the count by offset.
    /// </summary>
    /// <param name="iOffset">The i offset.</param>
    public void UpdateCountByOffset(int iOffset)
    {
        count = Math.Max(0, count + iOffset);
        if (weaponPartCountChangedDelegate != null)
            weaponPartCountChangedDelegate(weaponPartID, count);
    }

    /// <summary>
    /// Sets the drop chance.
    /// </summary>
    /// <param name="iDropChance">The i drop chance.</param>
    public void SetDropChance(float iDropChance)
    {
        // The value is stored exactly as given, with no clamping or range check, through the
        // private setter.
        this.dropChance = iDropChance;
    }
}
