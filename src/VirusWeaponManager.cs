/*
 * Launches viruses and hooks each one's hit callback to VirusHitHandler. That handler raises one
 * entry of maximumCount, chosen by how many viruses the current level fields. After each destroy,
 * CheckWeaponCount schedules a delayed scene-wide count when exactly 20 viruses are out.
 */
using UnityEngine;

public class VirusWeaponManager : WeaponManager
{
	const int OBJECTIVE_DODGE_WEAPON_COUNT = 20;
	const float OBJECTIVE_DODGE_TIME = 5f;
    public int[] numberOfVirus;
	new public AudioClip spawnSound;
	public VirusWeaponManager()
	{
	}
    /// <summary>
    /// For example, if numberOfVirus at the current level is 7, the tier is 1 and maximumCount[1]
    /// grows by one. Values of 10 or more pick 2, and below 5 pick 0. Without exactly three levels,
    /// it only logs an error.
    /// </summary>
    private void VirusHitHandler()
    {
        int tier = 0;

        if(maximumCount.Length == 3) {
            if(numberOfVirus[(int)weaponLevel] >= 10) {
                tier = 2;
            } else if(numberOfVirus[(int)weaponLevel] >= 5) {
                tier = 1;
            } else {
				tier = 0;
			}
			maximumCount[tier] += 1;	
		} else {
			Debug.LogError("Number of Virus NOT ADJUSTED TO UPGRADES");
		}
    }

	/// <summary>
	/// Each virus sent off tells its hit to the manager.
	/// </summary>
	protected override void LaunchWeapon(WeaponScript iWeaponScript, Vector3 iLaunchVector, float iLaunchForce, bool iTapToAutoAim)
	{
		((VirusWeaponScript)iWeaponScript).virusHitDelegate += VirusHitHandler;
		// Subscribing before the base launch means a hit during launch already reaches the
		// handler. The cast requires every launched script to be a VirusWeaponScript.
		base.LaunchWeapon(iWeaponScript, iLaunchVector, iLaunchForce, iTapToAutoAim);
	}

	protected override void DestroyWeaponHandler(WeaponScript iWeaponScript)
	{
		base.DestroyWeaponHandler(iWeaponScript);
		CheckWeaponCount();
	}
	
	private void CheckWeaponCount()
	{
		#region objective
		// Only an exact count of 20 schedules the check, five seconds later.
		if(currentWeaponCount == OBJECTIVE_DODGE_WEAPON_COUNT)
		{
			System.Action executeDelegate = delegate()
			{
				int weaponCount = 0; 
				VirusWeaponManager[] allWeaponManager = new VirusWeaponManager[0]{};
				// The delayed check sums currentWeaponCount over every VirusWeaponManager in the
				// scene whose weaponID is VirusRegular.
				allWeaponManager = FindObjectsOfType(typeof(VirusWeaponManager)) as VirusWeaponManager[];
				for(int i = 0; i < allWeaponManager.Length; ++i)
				{
					if(allWeaponManager[i].weaponID == WeaponID.VirusRegular)
					{
						weaponCount += allWeaponManager[i].currentWeaponCount;
					}
				}
				
				if(weaponCount >= OBJECTIVE_DODGE_WEAPON_COUNT)
				{
				}
			};
			Timing.instance.AddTimer(OBJECTIVE_DODGE_TIME, executeDelegate);
		}
		#endregion
	}
}
