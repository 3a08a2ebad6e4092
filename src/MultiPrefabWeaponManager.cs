using UnityEngine;

/// <summary>
/// A manager that launches one of several weapon prefabs, picked at random for each weapon.
/// </summary>
public class MultiPrefabWeaponManager : WeaponManager
{
	public GameObject[] weaponPrefabs;

	public override void WeaponManagerAction(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos, TouchType iTouchType)
	{
		if ( iTouchType == TouchType.Ended && weaponPrefabs != null && weaponPrefabs.Length > 0 )
			weaponPrefab = weaponPrefabs[Random.Range(0, weaponPrefabs.Length)];
		base.WeaponManagerAction(iTouchedGO, iBeganPos, iEndedPos, iTouchType);
	}
}
