/*
 * A manager for held weapons. Each touch action moves the TouchHoldWeaponScript on the same object
 * to the touch end point, and counts the move toward the level's cap.
 */
using UnityEngine;

public class TouchHoldWeaponManager : WeaponManager
{
	protected TouchHoldWeaponScript weapon;
	
	protected override void Start()
	{
		base.Start();
		weapon = GetComponent<TouchHoldWeaponScript>();
		disablePlaySceneDragging = true;
	}
	
	public override void WeaponManagerAction(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos, TouchType iTouchType)
	{
		// When the cap is off, every action moves the weapon. When it is on, moves stop once
		// currentWeaponCount reaches maximumCount for the current weaponLevel.
		if(!maxCountPreventsCreation || (maxCountPreventsCreation && currentWeaponCount < maximumCount[(int)weaponLevel]))
		{
			weapon.MoveWeapon(iBeganPos, iEndedPos);
			++currentWeaponCount;
		}
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
