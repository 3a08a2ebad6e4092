using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Weapon selection state plus static object pools. The statics are shared by every instance and
/// outlive scene loads.
/// </summary>
public class WeaponManagerHandler : MonoBehaviour {
	
	/// <summary>
	/// Receives the WeaponID that was selected.
	/// </summary>
	public delegate void WeaponSelectedDelegate(WeaponID iWeaponID);
	
	private static int MAX_MISC_GO_COUNT = 0;
	private static int currentMiscGOIndex;
	private static GameObject[] allMiscGOs;
	
	private static int MAX_PERMANENT_GO_COUNT;
	private static int currentPermanentGOIndex;
	private static GameObject[] allPermanentWeapons;
	
	private static int MAX_TEMPORARY_GO_COUNT;
	private static int currentTemporaryGOIndex;
	private static GameObject[] allTemporaryWeapons;
	
	private Dictionary<WeaponID, WeaponManager> allWeaponManagers;
	private WeaponID currentWeaponID;
	private WeaponID previousWeaponID;
	private WeaponManager currentSceneWeaponManager;
	
	/// <summary>
	/// Static, so each subscriber must remove itself, or the delegate keeps it referenced.
	/// </summary>
	public static WeaponSelectedDelegate weaponSelectedDelegate;
	
	public void SelectWeapon(WeaponID iWeaponID)
	{
	}
	
	public void DeselectWeapon(WeaponID iWeaponID)
	{
	}
	
	public void WeaponAction(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos, TouchType iTouchType)
	{
	}
	
	public void ResetWeapons()
	{
	}
	
	private void DestroyAllWeaponsInArray(GameObject[] iArray)
	{
	}
	
	public void SwapPreviousWeapon()
	{
	}
	
	private static void RegisterMiscGO(GameObject iGO)
	{
	}
	
	private static void RegisterPermanentWeaponGO(GameObject iGO)
	{
	}
	
	private static void RegisterTemporaryWeaponGO(GameObject iGO)
	{
	}
	
	public void RemovePermanentWeapon(WeaponID iWeaponID)
	{
	}
}
