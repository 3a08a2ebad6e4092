/// <summary>
/// Holds one boss customization item: its category, one of eleven kinds of ID, coin and diamond
/// costs, unlock level, and rated-R, new, unlocked and bought flags. Each constructor stores its
/// own ID and passes the matching category to Initialize, so the category and the stored ID always
/// agree, while the other ten ID fields keep their enum defaults. Costs, level and category stay
/// fixed after construction; the three public methods change only the unlocked, bought and new
/// flags.
/// </summary>
public class BossCustomizationInfo {
    /// <summary>
    /// Only the field whose kind matches customizationCategory is set by a constructor.
    /// </summary>
    private BossVoiceID bossVoiceID;
    private BossBaseID bossBaseID;
    private ClothingID clothingID;
    private ShoeID shoeID;
    private HatID hatID;
    private BeardID beardID;
    private EyeID eyeID;
    private HairID hairID;
    private MouthID mouthID;
    private NoseID noseID;
    private GlassesID glassesID;

    private BossCustomizationCategory customizationCategory;
    private float coinCost;
    private float diamondCost;
    private int unlockLevel;
    /// <summary>
    /// Not a constructor argument, so every item starts locked until UnlockCustomization is called.
    /// </summary>
    private bool unlocked;
    private bool bought;
    private bool ratedR;
    private bool newCustomization;

    /// <summary>
    /// The overloads differ only in the type of the ID argument, so the compiler picks the
    /// constructor, and with it the category, from that argument's static type; for example, a
    /// HatID argument yields HAT.
    /// </summary>
    public BossCustomizationInfo(float costCoin, float costDiamond, bool iIsBought, int levelToUnlock, bool iIsRatedR, BossVoiceID bossVoiceID, bool iIsNew) {
        this.bossVoiceID = bossVoiceID;
        Initialize(BossCustomizationCategory.VOICE, costCoin, costDiamond, iIsBought, levelToUnlock, iIsRatedR, iIsNew);
    }

    public BossCustomizationInfo(float costCoin, float costDiamond, bool iIsBought, int levelToUnlock, bool iIsRatedR, BossBaseID bossBaseID, bool iIsNew) {
        this.bossBaseID = bossBaseID;
        Initialize(BossCustomizationCategory.BASE, costCoin, costDiamond, iIsBought, levelToUnlock, iIsRatedR, iIsNew);
    }

    public BossCustomizationInfo(float costCoin, float costDiamond, bool iIsBought, int levelToUnlock, bool iIsRatedR, ClothingID clothingID, bool iIsNew) {
        this.clothingID = clothingID;
        Initialize(BossCustomizationCategory.CLOTHING, costCoin, costDiamond, iIsBought, levelToUnlock, iIsRatedR, iIsNew);
    }

    public BossCustomizationInfo(float costCoin, float costDiamond, bool iIsBought, int levelToUnlock, bool iIsRatedR, ShoeID shoeID, bool iIsNew) {
        this.shoeID = shoeID;
        Initialize(BossCustomizationCategory.SHOE, costCoin, costDiamond, iIsBought, levelToUnlock, iIsRatedR, iIsNew);
    }

    public BossCustomizationInfo(float costCoin, float costDiamond, bool iIsBought, int levelToUnlock, bool iIsRatedR, HatID hatID, bool iIsNew) {
        this.hatID = hatID;
        Initialize(BossCustomizationCategory.HAT, costCoin, costDiamond, iIsBought, levelToUnlock, iIsRatedR, iIsNew);
    }

    public BossCustomizationInfo(float costCoin, float costDiamond, bool iIsBought, int levelToUnlock, bool iIsRatedR, BeardID beardID, bool iIsNew) {
        this.beardID = beardID;
        Initialize(BossCustomizationCategory.BEARD, costCoin, costDiamond, iIsBought, levelToUnlock, iIsRatedR, iIsNew);
    }

    public BossCustomizationInfo(float costCoin, float costDiamond, bool iIsBought, int levelToUnlock, bool iIsRatedR, EyeID eyeID, bool iIsNew) {
        this.eyeID = eyeID;
        Initialize(BossCustomizationCategory.EYE, costCoin, costDiamond, iIsBought, levelToUnlock, iIsRatedR, iIsNew);
    }

    public BossCustomizationInfo(float costCoin, float costDiamond, bool iIsBought, int levelToUnlock, bool iIsRatedR, HairID hairID, bool iIsNew) {
        this.hairID = hairID;
        Initialize(BossCustomizationCategory.HAIR, costCoin, costDiamond, iIsBought, levelToUnlock, iIsRatedR, iIsNew);
    }

    public BossCustomizationInfo(float costCoin, float costDiamond, bool iIsBought, int levelToUnlock, bool iIsRatedR, MouthID mouthID, bool iIsNew) {
        this.mouthID = mouthID;
        Initialize(BossCustomizationCategory.MOUTH, costCoin, costDiamond, iIsBought, levelToUnlock, iIsRatedR, iIsNew);
    }

    public BossCustomizationInfo(float costCoin, float costDiamond, bool iIsBought, int levelToUnlock, bool iIsRatedR, NoseID noseID, bool iIsNew) {
        this.noseID = noseID;
        Initialize(BossCustomizationCategory.NOSE, costCoin, costDiamond, iIsBought, levelToUnlock, iIsRatedR, iIsNew);
    }

    public BossCustomizationInfo(float costCoin, float costDiamond, bool iIsBought, int levelToUnlock, bool iIsRatedR, GlassesID glassesID, bool iIsNew) {
        this.glassesID = glassesID;
        Initialize(BossCustomizationCategory.GLASSES, costCoin, costDiamond, iIsBought, levelToUnlock, iIsRatedR, iIsNew);
    }

    /// <summary>
    /// Shared by all eleven constructors; it sets every field except the ID fields and unlocked.
    /// </summary>
    private void Initialize(BossCustomizationCategory iCategory, float iCostCoin, float iCostDiamond, bool iIsBought, int iLevelToUnlock, bool iIsRatedR, bool iIsNew) {
        customizationCategory = iCategory;
        coinCost = iCostCoin;
        diamondCost = iCostDiamond;
        bought = iIsBought;
        unlockLevel = iLevelToUnlock;
        ratedR = iIsRatedR;
        newCustomization = iIsNew;
    }

    public BossCustomizationCategory bossCustomizationCategory {
        get {
            return customizationCategory;
        }
        // Setters are private, so outside code can change an item's state only through
        // UnlockCustomization, IsNew and BuyCustomization.
        private set {
            customizationCategory = value;
        }
    }

    public float costCoin {
        get {
            return coinCost;
        }
        private set {
            coinCost = value;
        }
    }

    public float costDiamond {
        get {
            return diamondCost;
        }
        private set {
            diamondCost = value;
        }
    }

    public int levelToUnlock {
        get {
            return unlockLevel;
        }
        private set {
            unlockLevel = value;
        }
    }

    public bool isUnlocked {
        get {
            return unlocked;
        }
        private set {
            unlocked = value;
        }
    }

    public bool isBought {
        get {
            return bought;
        }
        private set {
            bought = value;
        }
    }

    public bool isRatedR {
        get {
            return ratedR;
        }
        private set {
            ratedR = value;
        }
    }

    public bool isNew {
        get {
            return newCustomization;
        }
        private set {
            newCustomization = value;
        }
    }

    /// <summary>
    /// One-way: no member sets unlocked back to false.
    /// </summary>
    public void UnlockCustomization() {
        unlocked = true;
    }

    /// <summary>
    /// Unlike the other two methods, this one can clear its flag as well as set it.
    /// </summary>
    public void IsNew(bool iIsNew) {
        newCustomization = iIsNew;
    }

    /// <summary>
    /// One-way: no member sets bought back to false.
    /// </summary>
    public void BuyCustomization() {
        bought = true;
    }
}
