/*
 * Sets every pump object inactive when it wakes. Updates and touch actions go unchanged to the
 * base gun manager, which fires and reloads the gun.
 */
using UnityEngine;

public class DreddWeaponManager : GunWeaponManager
{
	public GameObject[] pumps;

	protected override void Awake()
	{
		base.Awake();
		
		for(int i = 0; i < pumps.Length; i++)
		{
			pumps[i].SetActive(false);
		}
	}
	
	protected override void Update()
	{
		base.Update();
	}
	
	public override void WeaponManagerAction(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos, TouchType iTouchType)
	{
		base.WeaponManagerAction(iTouchedGO, iBeganPos, iEndedPos, iTouchType);
	}
}
