using UnityEngine;

public class EarthSpellWeaponManager : WeaponManager
{
	/// <summary>
	/// Launching is left to another component, so every argument is ignored.
	/// </summary>
	protected override void LaunchWeapon(WeaponScript iWeaponScript, Vector3 iLaunchVector, float iLaunchForce, bool iTapToAutoAim)
	{
		// Do nothing since iWeaponScript is probably null as this weapon is activated through some monobehaviour
		return;
	}
}
