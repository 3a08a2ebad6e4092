/*
 * A weapon manager for the tesla coil that adds nothing of its own; it hands setup and teardown
 * straight to WeaponManager.
 */
using UnityEngine;

public class TeslaCoilWeaponManager : WeaponManager
{
	public TeslaCoilWeaponManager()
	{
	}
	
	public override void InitWeaponManager(WeaponID iWeaponID)
	{
		base.InitWeaponManager(iWeaponID);
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
