using UnityEngine;

public class EggWeaponManager : WeaponManager
{
	public GameObject rottenEggPrefab;
	/// <summary>
	/// Each chance array belongs to the prefab declared just above it.
	/// </summary>
	public float[] chanceRottenEgg;
	
	public GameObject bloodEggPrefab;
	public float[] chanceBloodEgg;
}
