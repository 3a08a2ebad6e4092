/*
 * Holds one boss's chosen look: a base and a voice, one ID for each of nine wearable or facial
 * slots, and a name and an int index. A profile can be built from a saved string-keyed dictionary,
 * from a single bool, or from every value given explicitly. Name and index are
 * readable but privately set. BossModel stores these profiles by int key and holds the selected
 * one.
 */
using System.Collections.Generic;

/// <summary>
/// This class contains everything the boss player has equipped on the boss
/// </summary>
public class BossCustomizationProfile
{
    private BossBaseID mBossBaseID;
    private BossVoiceID mBossVoiceID;
    private ClothingID mClothingID;
    private ShoeID mShoeID;
    private BeardID mBeardID;
    private EyeID mEyeID;
    private HairID mHairID;
    private MouthID mMouthID;
    private NoseID mNoseID;
    private HatID mHatID;
    private GlassesID mGlassesID;
    private string mBossName;
    /// <summary>
    /// BossModel keys allUserBossCustomizations by int and selects a boss by index through
    /// SetSelectedBossCustomizationProfile.
    /// </summary>
    private int mBossIndex;

    /// <summary>
    /// Values arrive typed as object, so each entry needs a cast to its slot type when it is read.
    /// </summary>
    public BossCustomizationProfile(Dictionary<string, object> iSavedDictionary)
    {
        mBossBaseID = (BossBaseID)System.Convert.ToInt32(iSavedDictionary["bossBaseID"]);
        mBossVoiceID = (BossVoiceID)System.Convert.ToInt32(iSavedDictionary["bossVoiceID"]);
        mClothingID = (ClothingID)System.Convert.ToInt32(iSavedDictionary["clothingID"]);
        mShoeID = (ShoeID)System.Convert.ToInt32(iSavedDictionary["shoeID"]);
        mBeardID = (BeardID)System.Convert.ToInt32(iSavedDictionary["beardID"]);
        mEyeID = (EyeID)System.Convert.ToInt32(iSavedDictionary["eyeID"]);
        mHairID = (HairID)System.Convert.ToInt32(iSavedDictionary["hairID"]);
        mMouthID = (MouthID)System.Convert.ToInt32(iSavedDictionary["mouthID"]);
        mNoseID = (NoseID)System.Convert.ToInt32(iSavedDictionary["noseID"]);
        mHatID = (HatID)System.Convert.ToInt32(iSavedDictionary["hatID"]);
        mGlassesID = (GlassesID)System.Convert.ToInt32(iSavedDictionary["glassesID"]);
        mBossName = (string)iSavedDictionary["bossName"];
        mBossIndex = System.Convert.ToInt32(iSavedDictionary["bossIndex"]);
    }

    public BossCustomizationProfile(bool iJoe)
    {
        mBossName = iJoe ? "Joe" : "";
    }

    public BossCustomizationProfile(BossBaseID bossBaseID,
                                    BossVoiceID bossVoiceID,
                                    ClothingID clothingID,
                                    ShoeID shoeID,
                                    BeardID beardID,
                                    EyeID eyeID,
                                    HairID hairID,
                                    MouthID mouthID,
                                    NoseID noseID,
                                    HatID hatID,
                                    GlassesID glassesID,
                                    string bossName,
                                    int iBossIndex)
    {
        mBossBaseID = bossBaseID;
        mBossVoiceID = bossVoiceID;
        mClothingID = clothingID;
        mShoeID = shoeID;
        mBeardID = beardID;
        mEyeID = eyeID;
        mHairID = hairID;
        mMouthID = mouthID;
        mNoseID = noseID;
        mHatID = hatID;
        mGlassesID = glassesID;
        mBossName = bossName;
        mBossIndex = iBossIndex;
    }

    public BossBaseID bossBaseID
    {
        get { return mBossBaseID; }
        set { mBossBaseID = value; }
    }

    public BossVoiceID bossVoiceID
    {
        get { return mBossVoiceID; }
        set { mBossVoiceID = value; }
    }

    public ClothingID clothingID
    {
        get { return mClothingID; }
        set { mClothingID = value; }
    }

    public ShoeID shoeID
    {
        get { return mShoeID; }
        set { mShoeID = value; }
    }

    public BeardID beardID
    {
        get { return mBeardID; }
        set { mBeardID = value; }
    }

    public EyeID eyeID
    {
        get { return mEyeID; }
        set { mEyeID = value; }
    }

    public HairID hairID
    {
        get { return mHairID; }
        set { mHairID = value; }
    }

    public MouthID mouthID
    {
        get { return mMouthID; }
        set { mMouthID = value; }
    }

    public NoseID noseID
    {
        get { return mNoseID; }
        set { mNoseID = value; }
    }

    public HatID hatID
    {
        get { return mHatID; }
        set { mHatID = value; }
    }

    public GlassesID glassesID
    {
        get { return mGlassesID; }
        set { mGlassesID = value; }
    }

    public string bossName
    {
        get { return mBossName; }
        // Outside code cannot assign the name directly; UpdateName is the public member for it.
        private set { mBossName = value; }
    }

    public int bossIndex
    {
        get { return mBossIndex; }
        private set { mBossIndex = value; }
    }

    /// <summary>
    /// The profile as the save file keeps it, the form the dictionary constructor reads back.
    /// </summary>
    public LitJson.JsonData ToJSONData()
    {
        LitJson.JsonData data = new LitJson.JsonData();
        data["bossBaseID"] = (int)mBossBaseID;
        data["bossVoiceID"] = (int)mBossVoiceID;
        data["clothingID"] = (int)mClothingID;
        data["shoeID"] = (int)mShoeID;
        data["beardID"] = (int)mBeardID;
        data["eyeID"] = (int)mEyeID;
        data["hairID"] = (int)mHairID;
        data["mouthID"] = (int)mMouthID;
        data["noseID"] = (int)mNoseID;
        data["hatID"] = (int)mHatID;
        data["glassesID"] = (int)mGlassesID;
        data["bossName"] = mBossName;
        data["bossIndex"] = mBossIndex;
        return data;
    }

    public void UpdateIndex(int index)
    {
        mBossIndex = index;
    }

    public void UpdateName(string iName)
    {
        mBossName = iName;
    }

    public void UpdateVoice(BossVoiceID iVoice)
    {
        mBossVoiceID = iVoice;
    }

    public void UpdateBossBase(BossBaseID iBossBase)
    {
        mBossBaseID = iBossBase;
    }

    public void UpdateClothing(ClothingID iClothing)
    {
        mClothingID = iClothing;
    }

    public void UpdateShoes(ShoeID iShoes)
    {
        mShoeID = iShoes;
    }

    public void UpdateBeard(BeardID iBeard)
    {
        mBeardID = iBeard;
    }

    public void UpdateEye(EyeID iEye)
    {
        mEyeID = iEye;
    }

    public void UpdateHair(HairID iHair)
    {
        mHairID = iHair;
    }

    public void UpdateMouth(MouthID iMouth)
    {
        mMouthID = iMouth;
    }

    public void UpdateNose(NoseID iNose)
    {
        mNoseID = iNose;
    }

    public void UpdateHat(HatID iHat)
    {
        mHatID = iHat;
    }

    public void UpdateGlasses(GlassesID iGlasses)
    {
        mGlassesID = iGlasses;
    }
}
