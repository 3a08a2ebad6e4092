/*
 * Holds one weapon's catalogue and progress data: its ID, category, coin and upgrade costs, level,
 * assembly time, new, unique, rated and customizable flags, and skin. Every property can be read
 * publicly but has a private setter, so only WeaponInfo's own members can change state. Listeners
 * attach through two public delegate fields: one receives a WeaponLevel, the other a weapon ID
 * paired with a skin. The assembly start time is the one property with a public setter.
 */
using System;

public class WeaponInfo
{
    private string[] displayName;
    /// <summary>
    /// These arrays are private and have no accessor, so only WeaponInfo's own members can read or
    /// replace them.
    /// </summary>
    private WeaponPartID[] weaponParts;
    private int[] weaponPartsCount;
    /// <summary>
    /// This is a public field rather than an event, so any holder can invoke it or overwrite it
    /// with '='. Subscribers should use '+=' so they do not drop earlier listeners. It is null
    /// until something is assigned, so raising it needs a null check.
    /// </summary>
    public UpdatedWeaponLevelDelegate updatedWeaponLevelDelegate;
    /// <summary>
    /// Same rules as the level delegate. This one is raised with a weapon ID and a skin ID instead
    /// of a level.
    /// </summary>
    public UpdatedWeaponSkinDelegate updatedWeaponSkinDelegate;

    public delegate void UpdatedWeaponLevelDelegate(WeaponLevel iWeaponLevel);

    public delegate void UpdatedWeaponSkinDelegate(WeaponID weaponID, SkinID newSkin);

    /// <summary>
    /// Backing fields for the properties below. The setters add no logic, so writing a field
    /// directly from inside the class has the same effect as going through its private setter.
    /// </summary>
    private WeaponID _weaponID;
    private WeaponCategory _weaponCategory;
    private float _costCoin;
    private bool _isRatedR;
    private float _costUpgrade;
    private WeaponLevel _weaponLevel;
    private bool _isWeaponNew;
    private bool _isWeaponUnique;
    private bool _requiresParts;
    private float _assembleTime;
    private bool _isCustomizable;
    private SkinID _skinID;

    public WeaponID weaponID {
        get {
            return this._weaponID;
        }
        
        private set {
            this._weaponID = value;
        }
    }

    public WeaponCategory weaponCategory {
        get {
            return this._weaponCategory;
        }
        
        private set {
            this._weaponCategory = value;
        }
    }

    /// <summary>
    /// Costs are floats, so whole numbers are exact only up to 16,777,216 (2^24). Above that, for
    /// example 16,777,217, the stored value rounds to a neighbouring representable number.
    /// </summary>
    public float costCoin {
        get {
            return this._costCoin;
        }
        
        private set {
            this._costCoin = value;
        }
    }

    public bool isRatedR {
        get {
            return this._isRatedR;
        }
        
        private set {
            this._isRatedR = value;
        }
    }

    public float costUpgrade {
        get {
            return this._costUpgrade;
        }
        
        private set {
            this._costUpgrade = value;
        }
    }

    public WeaponLevel weaponLevel {
        get {
            return this._weaponLevel;
        }
        
        private set {
            this._weaponLevel = value;
        }
    }

    public bool isWeaponNew {
        get {
            return this._isWeaponNew;
        }
        
        private set {
            this._isWeaponNew = value;
        }
    }

    public bool isWeaponUnique {
        get {
            return this._isWeaponUnique;
        }
        
        private set {
            this._isWeaponUnique = value;
        }
    }

    public bool requiresParts {
        get {
            return this._requiresParts;
        }
        
        private set {
            this._requiresParts = value;
        }
    }

    public float assembleTime {
        get {
            return this._assembleTime;
        }
        
        private set {
            this._assembleTime = value;
        }
    }

    public bool isCustomizable {
        get {
            return this._isCustomizable;
        }
        
        private set {
            this._isCustomizable = value;
        }
    }

    public SkinID skinID {
        get {
            return this._skinID;
        }
        
        private set {
            this._skinID = value;
        }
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
    /// A locked weapon has no level yet (-1 in the catalog and the save).
    /// </summary>
    public bool isUnlocked {
        get { return this._weaponLevel >= WeaponLevel.Small; }
    }

    public bool isAssembling {
        get { return this._assembleStartTime != DateTime.MinValue; }
    }

    public WeaponPartID GetWeaponPart(int iIndex)
    {
        return weaponParts[iIndex];
    }

    public int GetWeaponPartCount(int iIndex)
    {
        return weaponPartsCount[iIndex];
    }

    /// <summary>
    /// When the weapon's assembly started; the remaining time is counted from it.
    /// </summary>
    private DateTime _assembleStartTime;
    public DateTime assembleStartTime {
        get {
            return this._assembleStartTime;
        }
        set {
            this._assembleStartTime = value;
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="WeaponInfo"/> class.
    /// </summary>
    public WeaponInfo(
                      WeaponID iWeaponID,
                      WeaponCategory iWeaponCategory,
                      float iCostCoin,
                      bool iIsRatedR,
                      float iCostUpgrade,
                      WeaponLevel iWeaponLevel,
                      float iAssembleTime,
                      string[] iDisplayName,
                      DateTime iAssembleStartTime,
                      bool iIsNewWeapon,
                      bool iIsCustomizable,
                      SkinID iSkinID)
    {
        this._weaponID = iWeaponID;
        this._weaponCategory = iWeaponCategory;
        this._costCoin = iCostCoin;
        this._isRatedR = iIsRatedR;
        this._costUpgrade = iCostUpgrade;
        this._weaponLevel = iWeaponLevel;
        this._assembleTime = iAssembleTime;
        this.displayName = iDisplayName;
        this.assembleStartTime = iAssembleStartTime;
        this._isWeaponNew = iIsNewWeapon;
        this._isCustomizable = iIsCustomizable;
        this._skinID = iSkinID;
    }

    /// <summary>
    /// Sets the level and tells the level listeners.
    /// </summary>
    /// <param name="iWeaponLevel">The i weapon level.</param>
    public void SetLevel(WeaponLevel iWeaponLevel)
    {
        weaponLevel = iWeaponLevel;
        if (updatedWeaponLevelDelegate != null)
            updatedWeaponLevelDelegate(weaponLevel);
    }

    /// <summary>
    /// Unlocks the weapon.
    /// </summary>
    public void UnlockWeapon()
    {
        isWeaponNew = true;
        SetLevel(WeaponLevel.Small);
    }

    /// <summary>
    /// Finishes the assembling.
    /// </summary>
    public void FinishAssembling()
    {
        assembleStartTime = DateTime.MinValue;
        CollectWeapon();
    }

    /// <summary>
    /// Collects the weapon.
    /// </summary>
    public void CollectWeapon()
    {
        UnlockWeapon();
        GameModel.instance.playerModel.playerInfo.IncrementTotalAssembleWeaponCount();
    }

    /// <summary>
    /// Starts the assembling.
    /// </summary>
    public void StartAssembling()
    {
        assembleStartTime = DateTime.Now + GameModel.instance.playerModel.playerInfo.deviceTimeOffset;
    }

    /// <summary>
    /// Upgrades the weapon.
    /// </summary>
    public void UpgradeWeapon()
    {
        if ((int)weaponLevel < GHConst.WEAPON_MAX_LEVEL)
            SetLevel(weaponLevel + 1);
    }

    /// <summary>
    /// Sets the weapon parts.
    /// </summary>
    /// <param name="iWeaponPart0">The i weapon part0.</param>
    /// <param name="iWeaponPart1">The i weapon part1.</param>
    /// <param name="iWeaponPart2">The i weapon part2.</param>
    /// <param name="weaponPart0Count">The weapon part0 count.</param>
    /// <param name="weaponPart1Count">The weapon part1 count.</param>
    /// <param name="weaponPart2Count">The weapon part2 count.</param>
    public void SetWeaponParts(WeaponPartID iWeaponPart0, WeaponPartID iWeaponPart1, WeaponPartID iWeaponPart2,
                               int weaponPart0Count, int weaponPart1Count, int weaponPart2Count)
    {
        weaponParts = new WeaponPartID[] { iWeaponPart0, iWeaponPart1, iWeaponPart2 };
        weaponPartsCount = new int[] { weaponPart0Count, weaponPart1Count, weaponPart2Count };
        requiresParts = true;
        isWeaponUnique = true;
    }

    /// <summary>
    /// Clears the new weapon status.
    /// </summary>
    public void ClearNewWeaponStatus()
    {
        isWeaponNew = false;
    }

    /// <summary>
    /// Sets the skin ID.
    /// </summary>
    /// <param name="iSkinID">The i skin ID.</param>
    public void SetSkinID(SkinID iSkinID)
    {
        skinID = iSkinID;
        if (updatedWeaponSkinDelegate != null)
            updatedWeaponSkinDelegate(weaponID, skinID);
    }
}
