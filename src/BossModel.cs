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
        if ( !string.IsNullOrEmpty(iJSONString) )
        {
            JsonData data = JsonMapper.ToObject(iJSONString);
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
    }

    /// <summary>
    /// Loads all boss customization info
    /// </summary>
    /// <param name="iSavedNewCustomizations">new customizations</param>
    private void LoadAllBossCustomizationInfo(Dictionary<string, bool> iSavedNewCustomizations)
    {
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
