using UnityEngine;
using System.Collections.Generic;

public class FireworksWeaponManager : WeaponManager
{
	/// <summary>
	/// A set, so each firework name is recorded at most once.
	/// </summary>
	private HashSet<string> FireworksUsed;

	/// <summary>
	/// How many kinds of firework the player has burst so far.
	/// </summary>
	public int fireworksUsedCount
	{
		get { return FireworksUsed == null ? 0 : FireworksUsed.Count; }
	}

	private void AddFireworksUsed(string name)
	{
		if ( FireworksUsed == null )
			FireworksUsed = new HashSet<string>();
		FireworksUsed.Add(name);
	}

	/// <summary>
	/// Each rocket tells this manager which firework it burst into.
	/// </summary>
	protected override void LaunchWeapon(WeaponScript iWeaponScript, Vector3 iLaunchVector, float iLaunchForce, bool iTapToAutoAim)
	{
		((FireworksWeaponScript)iWeaponScript).fireworksExploded += AddFireworksUsed;
		base.LaunchWeapon(iWeaponScript, iLaunchVector, iLaunchForce, iTapToAutoAim);
	}
}
