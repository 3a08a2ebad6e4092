/*
 * A weapon manager that calls CheckWeaponCount after the base handling each time a weapon is
 * destroyed.
 */
using UnityEngine;

public class FistMissileWeaponManager : WeaponManager
{	
	const int OBJECTIVE_DODGE_WEAPON_COUNT = 5;
	const float OBJECTIVE_DODGE_TIME = 5.0f;
	
	public FistMissileWeaponManager()
	{
	}
	
	private void MissileHitHandler()
	{
	}
	
	protected override void DestroyWeaponHandler(WeaponScript iWeaponScript)
	{
		base.DestroyWeaponHandler(iWeaponScript);
		
		CheckWeaponCount();
	}
	
	private void CheckWeaponCount()
	{
	}
}
