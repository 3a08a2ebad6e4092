using UnityEngine;
using System.Collections.Generic;

public class FireworksWeaponManager : WeaponManager
{
	/// <summary>
	/// A set, so each firework name is recorded at most once.
	/// </summary>
	private HashSet<string> FireworksUsed;

	private void AddFireworksUsed(string name)
	{
	}
}
