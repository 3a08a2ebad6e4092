/*
 * Central store of boss data on a Unity component. For each slot, a catalog dictionary maps an ID
 * to its BossCustomizationInfo and is exposed by a property with a private setter. Entries of
 * every slot can also be held in one flat list and in a jagged array. Public per-slot dictionaries
 * record bought and new flags, and any code may change them directly. Bosses made by the user live
 * in an int-keyed dictionary, with currentSelectedBoss referring to one of them, and loading
 * starts from a JSON string passed to Initialize.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;

/**
 * Manages all data about bosses
 */
public class BossModel : MonoBehaviour
{
    /// <summary>
    /// Voice has a catalog here but, unlike the ten other slots, no bought or new flag dictionary.
    /// </summary>
    private Dictionary<BossVoiceID, BossCustomizationInfo> mallBossVoiceInfo;
    private Dictionary<BossBaseID, BossCustomizationInfo> mallBossBaseInfo;
    private Dictionary<ClothingID, BossCustomizationInfo> mallClothingInfo;
    private Dictionary<ShoeID, BossCustomizationInfo> mallShoeInfo;
    private Dictionary<BeardID, BossCustomizationInfo> mallBeardInfo;
    private Dictionary<EyeID, BossCustomizationInfo> mallEyeInfo;
    private Dictionary<HairID, BossCustomizationInfo> mallHairInfo;
    private Dictionary<HatID, BossCustomizationInfo> mallHatInfo;
    private Dictionary<MouthID, BossCustomizationInfo> mallMouthInfo;
    private Dictionary<NoseID, BossCustomizationInfo> mallNoseInfo;
    private Dictionary<GlassesID, BossCustomizationInfo> mallGlassesInfo;
    /// <summary>
    /// Typed by BossCustomizationInfo alone, so one list can hold entries from every slot.
    /// </summary>
    private List<BossCustomizationInfo> mallBossCustomizationInfo;
    /// <summary>
    /// Each string key maps to an array of strings rather than a single line.
    /// </summary>
    private Dictionary<string, string[]> allBossText;
    /// <summary>
    /// Jagged: each inner array has its own length, so check both indices before reading.
    /// </summary>
    private BossCustomizationInfo[][] bossCustomizationInfoOrder;

    /// <summary>
    /// Public and mutable; an int key absent from it makes the indexer throw KeyNotFoundException,
    /// so read it with TryGetValue.
    /// </summary>
    public Dictionary<int, BossCustomizationProfile> allUserBossCustomizations;


    /// <summary>
    /// Null until assigned, as every reference-type field starts, so check it before use.
    /// </summary>
    public BossCustomizationProfile currentSelectedBoss;

    private System.Collections.IDictionary[] categoryInfo;
    private List<string> savedBoughtCustomizations;

    /// <summary>
    /// A missing ID makes the indexer throw KeyNotFoundException, while reading with TryGetValue
    /// lets an absent ID be treated as false.
    /// </summary>
    public Dictionary<BeardID, bool> beardBoughtStates;
    public Dictionary<BossBaseID, bool> bossBaseBoughtStates;
    public Dictionary<ClothingID, bool> clothingBoughtStates;
    public Dictionary<ShoeID, bool> shoeBoughtStates;
    public Dictionary<EyeID, bool> eyeBoughtStates;
    public Dictionary<GlassesID, bool> glassesBoughtStates;
    public Dictionary<HairID, bool> hairBoughtStates;
    public Dictionary<MouthID, bool> mouthBoughtStates;
    public Dictionary<NoseID, bool> noseBoughtStates;
    public Dictionary<HatID, bool> hatBoughtStates;

    /// <summary>
    /// These use the same key types as the bought flags, while LoadAllBossCustomizationInfo
    /// receives saved new flags keyed by string instead.
    /// </summary>
    public Dictionary<BeardID, bool> beardNewStates;
    public Dictionary<BossBaseID, bool> bossBaseNewStates;
    public Dictionary<ClothingID, bool> clothingNewStates;
    public Dictionary<ShoeID, bool> shoeNewStates;
    public Dictionary<EyeID, bool> eyeNewStates;
    public Dictionary<GlassesID, bool> glassesNewStates;
    public Dictionary<HairID, bool> hairNewStates;
    public Dictionary<MouthID, bool> mouthNewStates;
    public Dictionary<NoseID, bool> noseNewStates;
    public Dictionary<HatID, bool> hatNewStates;


    /**
    * Returns all boss voice types
    **/
    public Dictionary<BossVoiceID, BossCustomizationInfo> allBossVoiceInfo
    {
        get { return mallBossVoiceInfo; }
        // The getter hands out the live dictionary, so callers can add or remove entries even
        // though only this class can replace it; the same holds for every catalog property below
        // and for the list.
        private set { mallBossVoiceInfo = value; }
    }

    /**
    * Returns all boss head types
    **/
    public Dictionary<BossBaseID, BossCustomizationInfo> allBossBaseInfo
    {
        get { return mallBossBaseInfo; }
        private set { mallBossBaseInfo = value; }
    }

    /**
    * Returns all clothing types
    **/
    public Dictionary<ClothingID, BossCustomizationInfo> allClothingInfo
    {
        get { return mallClothingInfo; }
        private set { mallClothingInfo = value; }
    }

    /**
    * Returns all shoe types
    **/
    public Dictionary<ShoeID, BossCustomizationInfo> allShoeInfo
    {
        get { return mallShoeInfo; }
        private set { mallShoeInfo = value; }
    }

    /**
    * Returns all beard types
    **/
    public Dictionary<BeardID, BossCustomizationInfo> allBeardInfo
    {
        get { return mallBeardInfo; }
        private set { mallBeardInfo = value; }
    }

    /**
    * Returns all eye types
    **/
    public Dictionary<EyeID, BossCustomizationInfo> allEyeInfo
    {
        get { return mallEyeInfo; }
        private set { mallEyeInfo = value; }
    }

    /**
    * Returns all hair types
    **/
    public Dictionary<HairID, BossCustomizationInfo> allHairInfo
    {
        get { return mallHairInfo; }
        private set { mallHairInfo = value; }
    }

    /**
    * Returns all hat types
    **/
    public Dictionary<HatID, BossCustomizationInfo> allHatInfo
    {
        get { return mallHatInfo; }
        private set { mallHatInfo = value; }
    }

    /**
    * Returns all mouth types
    **/
    public Dictionary<MouthID, BossCustomizationInfo> allMouthInfo
    {
        get { return mallMouthInfo; }
        private set { mallMouthInfo = value; }
    }

    /**
    * Returns all nose types
    **/
    public Dictionary<NoseID, BossCustomizationInfo> allNoseInfo
    {
        get { return mallNoseInfo; }
        private set { mallNoseInfo = value; }
    }

    /**
    * Returns all glasses types
    **/
    public Dictionary<GlassesID, BossCustomizationInfo> allGlassesInfo
    {
        get { return mallGlassesInfo; }
        private set { mallGlassesInfo = value; }
    }

    /**
    * All boss customization info in a list
    **/
    public List<BossCustomizationInfo> allBossCustomizationInfo
    {
        get { return mallBossCustomizationInfo; }
        private set { mallBossCustomizationInfo = value; }
    }



    #region Initialization
    /// <summary>
    /// loads info from a JSON string
    /// </summary>
    /// <param name="iJSONString">JSON string</param>
    public void Initialize(string iJSONString)
    {
        allUserBossCustomizations = new Dictionary<int, BossCustomizationProfile>();
        Dictionary<string, bool> savedNewCustomizations = new Dictionary<string, bool>();
        savedBoughtCustomizations = new List<string>();
        if ( !string.IsNullOrEmpty(iJSONString) )
        {
            JsonData data = JsonMapper.ToObject(iJSONString);
            foreach ( string key in data["new"].Keys )
                savedNewCustomizations[key] = (bool)data["new"][key];
            foreach ( JsonData key in data["bought"] )
                savedBoughtCustomizations.Add((string)key);
            foreach ( JsonData saved in data["profiles"] )
            {
                Dictionary<string, object> profile = new Dictionary<string, object>();
                foreach ( string key in saved.Keys )
                    profile[key] = saved[key].IsString ? (object)(string)saved[key] : (int)saved[key];
                allUserBossCustomizations[(int)saved["bossIndex"]] = new BossCustomizationProfile(profile);
            }
        }
        if ( allUserBossCustomizations.Count == 0 )
            allUserBossCustomizations[0] = new BossCustomizationProfile(true);

        LoadAllBossCustomizationInfo(savedNewCustomizations);
        LoadAllBossText();
        SetSelectedBossCustomizationProfile(GameModel.instance.playerModel.playerInfo.lastSelectedBossIndex);
        PlayerInfo.updateXPDelegate += UnlockByLevel;
    }

    private void OnDestroy()
    {
        PlayerInfo.updateXPDelegate -= UnlockByLevel;
    }

    /// <summary>
    /// The items whose level the player reaches unlock then, as they do at load.
    /// </summary>
    private void UnlockByLevel(float iXP, string iOldRank, bool iHasLeveledUp, bool iHasNewRank)
    {
        foreach ( BossCustomizationInfo info in allBossCustomizationInfo )
            if ( GameModel.instance.playerModel.playerInfo.level >= info.levelToUnlock )
                info.UnlockCustomization();
    }

    /// <summary>
    /// Loads all boss customization info
    /// </summary>
    /// <param name="iSavedNewCustomizations">new customizations</param>
    private void LoadAllBossCustomizationInfo(Dictionary<string, bool> iSavedNewCustomizations)
    {
        allBossVoiceInfo = new Dictionary<BossVoiceID, BossCustomizationInfo>();
        allBossBaseInfo = new Dictionary<BossBaseID, BossCustomizationInfo>();
        allClothingInfo = new Dictionary<ClothingID, BossCustomizationInfo>();
        allShoeInfo = new Dictionary<ShoeID, BossCustomizationInfo>();
        allHatInfo = new Dictionary<HatID, BossCustomizationInfo>();
        allBeardInfo = new Dictionary<BeardID, BossCustomizationInfo>();
        allEyeInfo = new Dictionary<EyeID, BossCustomizationInfo>();
        allHairInfo = new Dictionary<HairID, BossCustomizationInfo>();
        allMouthInfo = new Dictionary<MouthID, BossCustomizationInfo>();
        allNoseInfo = new Dictionary<NoseID, BossCustomizationInfo>();
        allGlassesInfo = new Dictionary<GlassesID, BossCustomizationInfo>();
        allBossCustomizationInfo = new List<BossCustomizationInfo>();
        // in BossCustomizationCategory order
        categoryInfo = new System.Collections.IDictionary[] { allBossVoiceInfo, allBossBaseInfo, allClothingInfo, allShoeInfo, allHatInfo, allBeardInfo, allEyeInfo, allHairInfo, allMouthInfo, allNoseInfo, allGlassesInfo };
        GHConst.CUSTOMIZE_BOSS_CATEGORY_COUNT = categoryInfo.Length;
        GHConst.BOSS_VOICE_COUNT = Enum.GetValues(typeof(BossVoiceID)).Length;

        List<BossCustomizationInfo>[] order = new List<BossCustomizationInfo>[categoryInfo.Length];
        int playerLevel = GameModel.instance.playerModel.playerInfo.level;
        foreach ( JsonData entry in JsonMapper.ToObject(((TextAsset)Resources.Load(GHConst.BOSS_CUSTOMIZATION_FILE)).text) )
        {
            BossCustomizationCategory category = (BossCustomizationCategory)Enum.Parse(typeof(BossCustomizationCategory), (string)entry["category"]);
            System.Collections.IDictionary infos = categoryInfo[(int)category];
            object id = Enum.Parse(infos.GetType().GetGenericArguments()[0], (string)entry["id"]);
            string key = category + "." + id;
            bool isNew;
            if ( !iSavedNewCustomizations.TryGetValue(key, out isNew) )
                isNew = (bool)entry["isNew"];
            float costCoin = (float)J.Number(entry["costCoin"]);
            float costDiamond = (float)J.Number(entry["costDiamond"]);
            BossCustomizationInfo info = (BossCustomizationInfo)Activator.CreateInstance(typeof(BossCustomizationInfo), costCoin, costDiamond,
                savedBoughtCustomizations.Contains(key) || (costCoin <= 0 && costDiamond <= 0), (int)entry["levelToUnlock"], (bool)entry["ratedR"], id, isNew);
            if ( playerLevel >= info.levelToUnlock )
                info.UnlockCustomization();
            infos.Add(id, info);
            allBossCustomizationInfo.Add(info);
            if ( order[(int)category] == null )
                order[(int)category] = new List<BossCustomizationInfo>();
            order[(int)category].Add(info);
        }
        bossCustomizationInfoOrder = new BossCustomizationInfo[categoryInfo.Length][];
        for ( int i = 0; i < order.Length; i++ )
            bossCustomizationInfoOrder[i] = order[i] == null ? new BossCustomizationInfo[0] : order[i].ToArray();
    }

    /// <summary>
    /// A category's items by their ID, in the catalog's order.
    /// </summary>
    public System.Collections.IDictionary GetCustomizationInfo(BossCustomizationCategory iCategory)
    {
        return categoryInfo[(int)iCategory];
    }

    /// <summary>
    /// Adds a newly bought boss, in the default look, as the last of the user's bosses.
    /// </summary>
    public void AddUserBoss()
    {
        int bossIndex = allUserBossCustomizations.Count;
        BossCustomizationProfile profile = new BossCustomizationProfile(false);
        profile.UpdateName("Boss " + (bossIndex + 1));
        profile.UpdateIndex(bossIndex);
        allUserBossCustomizations[bossIndex] = profile;
        GameModel.instance.saveModel.SetNeedToSaveBossModel();
    }

    /// <summary>
    /// Marks an item bought, so it stays bought after a restart.
    /// </summary>
    public void BuyCustomization(BossCustomizationCategory iCategory, int iID)
    {
        System.Collections.IDictionary infos = categoryInfo[(int)iCategory];
        object id = Enum.ToObject(infos.GetType().GetGenericArguments()[0], iID);
        ((BossCustomizationInfo)infos[id]).BuyCustomization();
        savedBoughtCustomizations.Add(iCategory + "." + id);
        GameModel.instance.objectiveModel.AddToBossCustomizationObjective(ObjectiveID.CUSTOMIZE_BOSS, 1);
        GameModel.instance.saveModel.SetNeedToSaveBossModel();
    }

    /// <summary>
    /// The user's bosses, the items bought and the NEW marks, as saved in the save file.
    /// </summary>
    public string ToJSONString()
    {
        JsonData data = new JsonData();
        data["profiles"] = new JsonData();
        data["profiles"].SetJsonType(JsonType.Array);
        foreach ( BossCustomizationProfile profile in allUserBossCustomizations.Values )
            data["profiles"].Add(profile.ToJSONData());
        data["bought"] = new JsonData();
        data["bought"].SetJsonType(JsonType.Array);
        foreach ( string key in savedBoughtCustomizations )
            data["bought"].Add(key);
        data["new"] = new JsonData();
        data["new"].SetJsonType(JsonType.Object);
        for ( int category = 0; category < categoryInfo.Length; category++ )
            foreach ( System.Collections.DictionaryEntry entry in categoryInfo[category] )
                data["new"][(BossCustomizationCategory)category + "." + entry.Key] = ((BossCustomizationInfo)entry.Value).isNew;
        return data.ToJson();
    }

    /// <summary>
    /// loads all boss text
    /// </summary>
    private void LoadAllBossText()
    {
        allBossText = new Dictionary<string, string[]>();
        JsonData data = JsonMapper.ToObject(((TextAsset)Resources.Load(GHConst.BOSS_TEXT_FILE)).text);
        foreach ( string language in data.Keys )
        {
            foreach ( string key in data[language].Keys )
            {
                JsonData lines = data[language][key];
                string[] texts = new string[lines.Count];
                for ( int i = 0; i < lines.Count; i++ )
                    texts[i] = (string)lines[i];
                allBossText[language + "." + key] = texts;
            }
        }
    }

    /// <summary>
    /// One of the boss's lines for that moment in the current language (English where it has none).
    /// </summary>
    public string GetBossText(string iKey)
    {
        string[] texts;
        if ( !allBossText.TryGetValue(GameModel.language + "." + iKey, out texts) && !allBossText.TryGetValue(Language.EN + "." + iKey, out texts) )
            return iKey;
        return texts[UnityEngine.Random.Range(0, texts.Length)];
    }
    #endregion

    /// <summary>
    /// Sets a user customized boss to be the currently selected boss
    /// </summary>
    /// <param name="bossIndex">Index of the selected user customized boss</param>
    public void SetSelectedBossCustomizationProfile(int bossIndex)
    {
        if ( !allUserBossCustomizations.TryGetValue(bossIndex, out currentSelectedBoss) )
        {
            bossIndex = 0;
            currentSelectedBoss = allUserBossCustomizations[0];
        }
        GameModel.instance.playerModel.playerInfo.lastSelectedBossIndex = bossIndex;
        GameModel.instance.saveModel.SetNeedToSaveBossModel();
    }
}
