/*
 * Sets only the weapon ID and reselects, without the base setup, and leaves OnDestroy empty.
 */
using UnityEngine;

public class GlowingDiscWeaponManager : MultiPrefabWeaponManager
{
	public override void InitWeaponManager(WeaponID iWeaponID)
	{
		weaponID = iWeaponID;
		ReselectWeaponManager();
	}
	
	protected override void OnDestroy()
	{
	}
}
