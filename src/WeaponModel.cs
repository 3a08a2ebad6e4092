/*
 * Central MonoBehaviour store for weapon data. Dictionaries map WeaponID to WeaponInfo and
 * WeaponCustomizationInfo, and map WeaponPartID to WeaponPartInfo. Lists track weapons being
 * assembled and their timer SpriteTexts. In Start it becomes the single receiver of
 * WeaponPartInfo's static part-count delegate and creates the needed-part counter. Drop-chance
 * updates can be deferred with a 0.2 second Invoke. WeaponPartInfo, defined below, keeps one
 * part's ID, sell price, count and drop chance behind private setters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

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
	/// Private and null until Start creates it, so any call that touches it before Start has run
	/// throws NullReferenceException.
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

	void Start()
	{
		// This is a plain assignment to a static field, so only one WeaponModel is wired at a
		// time. A second instance's Start replaces the first instance's handler.
		WeaponPartInfo.weaponPartCountChangedDelegate = UpdateWeaponPartCountByOffset;
		weaponPartNeedCount = new Dictionary<WeaponPartID , int>();
	}

	/// <summary>
	/// Initializes the weapon model.
	/// </summary>
	/// <param name="iJSONString">The i JSON string.</param>
	public void InitializeWeaponModel(string iJSONString)
	{
	}

	/// <summary>
	/// Loads all weapon info.
	/// </summary>
	/// <param name="iSavedWeaponLevels">The i saved weapon levels.</param>
	/// <param name="iWeaponAssembleStartTime">The i weapon assemble start time.</param>
	/// <param name="iSavedWeaponSkins">The i saved weapon skins.</param>
	void LoadAllWeaponInfo(Dictionary<string, int> iSavedWeaponLevels, Dictionary<string, DateTime> iWeaponAssembleStartTime, Dictionary<string, int> iSavedWeaponSkins, Dictionary<string, bool> iSavedNewWeapons)
	{

	}

	/// <summary>
	/// Loads all weapon part info.
	/// </summary>
	/// <param name="iSavedWeaponPartCount">The i saved weapon part count.</param>
	void LoadAllWeaponPartInfo(Dictionary<string, int> iSavedWeaponPartCount)
	{

	}

	/// <summary>
	/// Removes the later_ set weapon level.
	/// </summary>
	/// <param name="iWeaponID">The i weapon ID.</param>
	/// <param name="iWeaponLevel">The i weapon level.</param>
	public void REMOVE_LATER_SetWeaponLevel(WeaponID iWeaponID, WeaponLevel iWeaponLevel)
	{
	}

	/// <summary>
	/// Updates the weapon part count by offset.
	/// </summary>
	/// <param name="iWeaponPartID">The i weapon part ID.</param>
	/// <param name="iCount">The i count.</param>
	public void UpdateWeaponPartCountByOffset(WeaponPartID iWeaponPartID, int iCount)
	{

	}

	/// <summary>
	/// Increments the weapon part.
	/// </summary>
	/// <param name="iWeaponPartID">The i weapon part ID.</param>
	public void IncrementWeaponPart(WeaponPartID iWeaponPartID)
	{

	}

	/// <summary>
	/// Checks the assembling status.
	/// </summary>
	void CheckAssemblingStatus()
	{
	}

	/// <summary>
	/// Assembles the weapon.
	/// </summary>
	/// <param name="iWeaponID">The i weapon ID.</param>
	public void AssembleWeapon(WeaponID iWeaponID)
	{

	}

	/// <summary>
	/// Starts the assembling one weapon.
	/// </summary>
	/// <param name="iWeaponInfo">The i weapon info.</param>
	/// <param name="iResumeAssembling">if set to <c>true</c> [i resume assembling].</param>
	public void StartAssemblingOneWeapon(WeaponInfo iWeaponInfo, bool iResumeAssembling)
	{
	}

	/// <summary>
	/// Collects the weapon now.
	/// </summary>
	/// <param name="iWeaponID">The i weapon ID.</param>
	void CollectWeaponNow(WeaponID iWeaponID)
	{

	}

	/// <summary>
	/// Closes the collect weapon no internet panel.
	/// </summary>
	void CloseCollectWeaponNoInternetPanel()
	{

	}

	/// <summary>
	/// Sells the weapon part.
	/// </summary>
	/// <param name="iWeaponPartID">The i weapon part ID.</param>
	public void SellWeaponPart(WeaponPartID iWeaponPartID)
	{

	}

	/// <summary>
	/// Increments the weapon part need count.
	/// </summary>
	/// <param name="iWeaponPartID">The i weapon part ID.</param>
	/// <param name="iOffset">The i offset.</param>
	void IncrementWeaponPartNeedCount(WeaponPartID iWeaponPartID, int iOffset)
	{

	}

	void UpdateDropChanceArray()
	{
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
    /// <summary>
    /// Private with no accessor, so only WeaponInfo's sibling members inside this class can read
    /// it.
    /// </summary>
    private float costDiamond;
    private string[] displayName;
    /// <summary>
    /// Static, so one handler serves every part instance. WeaponModel.Start assigns it, replacing
    /// any earlier handler.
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
    }

    /// <summary>
    /// Updates the count by offset.
    /// </summary>
    /// <param name="iOffset">The i offset.</param>
    public void UpdateCountByOffset(int iOffset)
    {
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
