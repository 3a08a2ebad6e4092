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
	private GameObject eggPrefab;
	
	/// <summary>
	/// Each egg thrown may be rotten or bloody by the level's chances, else a plain egg.
	/// </summary>
	public override void WeaponManagerAction(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos, TouchType iTouchType)
	{
		if ( eggPrefab == null )
			eggPrefab = weaponPrefab;
		if ( iTouchType == TouchType.Ended )
		{
			float roll = Random.value;
			int level = (int)weaponLevel;
			weaponPrefab = roll < chanceRottenEgg[level] ? rottenEggPrefab : roll < chanceRottenEgg[level] + chanceBloodEgg[level] ? bloodEggPrefab : eggPrefab;
		}
		base.WeaponManagerAction(iTouchedGO, iBeganPos, iEndedPos, iTouchType);
	}
}
