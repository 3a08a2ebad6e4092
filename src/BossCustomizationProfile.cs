/*
 * Holds one boss's chosen look: a base and a voice, one ID for each of nine wearable or facial
 * slots, and a name and an int index. A profile can be built from a saved string-keyed dictionary,
 * from a single bool, or from every value given explicitly. The slot properties are write-only, so
 * outside code can assign a slot but never read it back through this type. Name and index are
 * readable but privately set. BossModel stores these profiles by int key and holds the selected
 * one.
 */
using System.Collections.Generic;

/// <summary>
/// This class contains everything the boss player has equipped on the boss
/// </summary>
public class BossCustomizationProfile
{
    /// <summary>
    /// These slot fields can be read only inside this class, because the matching public properties
    /// have setters and no getters.
    /// </summary>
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
    }

    public BossCustomizationProfile(bool iJoe)
    {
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
    }

    /// <summary>
    /// Reading bossBaseID from outside fails to compile, and the same holds for every slot property
    /// down to glassesID.
    /// </summary>
    public BossBaseID bossBaseID
    {
        set { mBossBaseID = value; }
    }

    public BossVoiceID bossVoiceID
    {
        set { mBossVoiceID = value; }
    }

    public ClothingID clothingID
    {
        set { mClothingID = value; }
    }

    public ShoeID shoeID
    {
        set { mShoeID = value; }
    }

    public BeardID beardID
    {
        set { mBeardID = value; }
    }

    public EyeID eyeID
    {
        set { mEyeID = value; }
    }

    public HairID hairID
    {
        set { mHairID = value; }
    }

    public MouthID mouthID
    {
        set { mMouthID = value; }
    }

    public NoseID noseID
    {
        set { mNoseID = value; }
    }

    public HatID hatID
    {
        set { mHatID = value; }
    }

    public GlassesID glassesID
    {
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

    public void UpdateIndex(int index)
    {
    }

    public void UpdateName(string iName)
    {
    }

    public void UpdateVoice(BossVoiceID iVoice)
    {
    }

    public void UpdateBossBase(BossBaseID iBossBase)
    {
    }

    public void UpdateClothing(ClothingID iClothing)
    {
    }

    public void UpdateShoes(ShoeID iShoes)
    {
    }

    public void UpdateBeard(BeardID iBeard)
    {
    }

    public void UpdateEye(EyeID iEye)
    {
    }

    public void UpdateHair(HairID iHair)
    {
    }

    public void UpdateMouth(MouthID iMouth)
    {
    }

    public void UpdateNose(NoseID iNose)
    {
    }

    public void UpdateHat(HatID iHat)
    {
    }

    public void UpdateGlasses(GlassesID iGlasses)
    {
    }
}
