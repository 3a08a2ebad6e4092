/*
 * Selects the active weapon. On first use it loads a WeaponManager prefab from Resources by name,
 * caches it per WeaponID and keeps only the current one active; touches go to that manager. Static
 * fixed-size rings hold spawned misc, permanent and temporary weapon objects, and registering into
 * a full ring destroys the oldest. ResetWeapons empties all three rings. instance is whichever
 * handler woke last.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponManagerHandler : MonoBehaviour {
	
	public delegate void WeaponSelectedDelegate(WeaponID iWeaponID);
	
	private static int MAX_MISC_GO_COUNT = 40;
	private static int currentMiscGOIndex;
	private static GameObject[] allMiscGOs;
	
	private static int MAX_PERMANENT_GO_COUNT = 20;
	private static int currentPermanentGOIndex;
	private static GameObject[] allPermanentWeapons;
	
	private static int MAX_TEMPORARY_GO_COUNT = 30;
	private static int currentTemporaryGOIndex;
	private static GameObject[] allTemporaryWeapons;
	
	private Dictionary<WeaponID, WeaponManager> allWeaponManagers;
	private WeaponID currentWeaponID;
	private WeaponID previousWeaponID;
	private WeaponManager currentSceneWeaponManager;
	
	public static WeaponSelectedDelegate weaponSelectedDelegate;
	
	/// <summary>
	/// The handler in play, which the weapon menu selects weapons through.
	/// </summary>
	public static WeaponManagerHandler instance;
	
	void Awake()
	{
		// Each Awake replaces instance and starts an empty manager cache, while the static rings
		// keep their contents.
		instance = this;
		allWeaponManagers = new Dictionary<WeaponID, WeaponManager>();
	}
	
	void Start()
	{
		SelectWeapon(GameModel.instance.playerModel.playerInfo.lastSelectedWeapon);
	}
	
	/// <summary>
	/// Whether the weapon has a manager to play it with; one without is neither sold nor selected.
	/// </summary>
	public static bool HasWeaponManager(WeaponID iWeaponID)
	{
		return Resources.Load(GHConst.RES_WEAPONS + iWeaponID + "WeaponManager") != null;
	}
	
	public void SelectWeapon(WeaponID iWeaponID)
	{
		WeaponManager weaponManager;
		if ( !allWeaponManagers.TryGetValue(iWeaponID, out weaponManager) )
		{
			// The path is RES_WEAPONS, then the enum name, then "WeaponManager", the same one
			// HasWeaponManager loads.
			Object prefab = Resources.Load(GHConst.RES_WEAPONS + iWeaponID + "WeaponManager");
			if ( prefab == null )
			{
				Debug.Log("No weapon manager for " + iWeaponID);
				// An unknown weapon leaves the current selection and previousWeaponID unchanged.
				return;
			}
			GameObject managerGO = (GameObject)Instantiate(prefab);
			managerGO.transform.parent = transform;
			weaponManager = managerGO.GetComponent<WeaponManager>();
			allWeaponManagers[iWeaponID] = weaponManager;
			weaponManager.InitWeaponManager(iWeaponID);
		}
		else
		{
			weaponManager.gameObject.SetActive(true);
			// A cached manager is reactivated and told it was reselected rather than initialised
			// again.
			weaponManager.ReselectWeaponManager();
		}
		if ( currentSceneWeaponManager != null && currentSceneWeaponManager != weaponManager )
		{
			// previousWeaponID changes only on a switch between two different managers, so
			// reselecting the current weapon keeps it.
			previousWeaponID = currentWeaponID;
			currentSceneWeaponManager.gameObject.SetActive(false);
		}
		currentSceneWeaponManager = weaponManager;
		currentWeaponID = iWeaponID;
		if ( weaponSelectedDelegate != null )
			weaponSelectedDelegate(iWeaponID);
	}
	
	public void DeselectWeapon(WeaponID iWeaponID)
	{
		WeaponManager weaponManager;
		if ( !allWeaponManagers.TryGetValue(iWeaponID, out weaponManager) )
			return;
		weaponManager.gameObject.SetActive(false);
		// currentWeaponID and previousWeaponID are left as they are.
		if ( weaponManager == currentSceneWeaponManager )
			currentSceneWeaponManager = null;
	}
	
	public void WeaponAction(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos, TouchType iTouchType)
	{
		if ( currentSceneWeaponManager == null )
			return;
		// A swipe is timed from the touch's start, whatever the manager does with the touch.
		if ( iTouchType == TouchType.Began )
			currentSceneWeaponManager.swipeTimer = 0;
		currentSceneWeaponManager.WeaponManagerAction(iTouchedGO, iBeganPos, iEndedPos, iTouchType);
	}
	
	public void ResetWeapons()
	{
		DestroyAllWeaponsInArray(allMiscGOs);
		DestroyAllWeaponsInArray(allPermanentWeapons);
		DestroyAllWeaponsInArray(allTemporaryWeapons);
		currentMiscGOIndex = currentPermanentGOIndex = currentTemporaryGOIndex = 0;
	}
	
	private void DestroyAllWeaponsInArray(GameObject[] iArray)
	{
		if ( iArray == null )
			return;
		for ( int i = 0; i < iArray.Length; i++ )
		{
			if ( iArray[i] != null )
				Destroy(iArray[i]);
			// Every slot ends null, including slots whose object was already destroyed elsewhere.
			iArray[i] = null;
		}
	}
	
	public void SwapPreviousWeapon()
	{
		// Before any switch, previousWeaponID holds the enum's default value.
		SelectWeapon(previousWeaponID);
	}
	
	public static void RegisterMiscGO(GameObject iGO)
	{
		Register(iGO, ref allMiscGOs, ref currentMiscGOIndex, MAX_MISC_GO_COUNT);
	}
	
	public static void RegisterPermanentWeaponGO(GameObject iGO)
	{
		Register(iGO, ref allPermanentWeapons, ref currentPermanentGOIndex, MAX_PERMANENT_GO_COUNT);
	}
	
	public static void RegisterTemporaryWeaponGO(GameObject iGO)
	{
		Register(iGO, ref allTemporaryWeapons, ref currentTemporaryGOIndex, MAX_TEMPORARY_GO_COUNT);
	}
	
	public void RemovePermanentWeapon(WeaponID iWeaponID)
	{
		if ( allPermanentWeapons == null )
			return;
		for ( int i = 0; i < allPermanentWeapons.Length; i++ )
		{
			GameObject weaponGO = allPermanentWeapons[i];
			// Only the permanent ring is searched; matching weapons are destroyed and their slots
			// cleared, and the write index does not move.
			if ( weaponGO != null && weaponGO.GetComponent<WeaponScript>() != null && weaponGO.GetComponent<WeaponScript>().weaponID == iWeaponID )
			{
				Destroy(weaponGO);
				allPermanentWeapons[i] = null;
			}
		}
	}
	
	/// <summary>
	/// Keeps the object in a list of that size; when full, the oldest one in it is destroyed.
	/// </summary>
	private static void Register(GameObject iGO, ref GameObject[] iArray, ref int iIndex, int iMax)
	{
		// The ring is allocated on first use. E.g. with iMax 40 and iIndex 39, the object goes in
		// slot 39 and iIndex wraps to 0, so the next registration destroys the object in slot 0 if
		// it still exists.
		if ( iArray == null )
			iArray = new GameObject[iMax];
		if ( iArray[iIndex] != null )
			Destroy(iArray[iIndex]);
		iArray[iIndex] = iGO;
		iIndex = (iIndex + 1) % iMax;
	}
}
