/*
 * Routes touch actions for the flame thrower to the FlameThrowerGunWeaponScript on the same
 * object. A touch end finishes the slash and any other touch continues it.
 */
using UnityEngine;

public class FlameThrowerSlashWeaponManager : WeaponManager
{
	protected FlameThrowerGunWeaponScript slashWeaponScript;
	
	protected override void Start()
	{
		slashWeaponScript = this.gameObject.GetComponent<FlameThrowerGunWeaponScript>();
		base.Start();
	}
	
	protected override void Update()
	{
		base.Update();
	}
	#region collider events
	
	public override void WeaponManagerAction ( GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos, TouchType iTouchType )
	{
		// Every touch type other than Ended is treated as a slash step between the begin and end
		// positions.
		if ( iTouchType == TouchType.Ended )
			slashWeaponScript.DoneSlash();
		else
			slashWeaponScript.DoSlash(iTouchedGO, iBeganPos, iEndedPos);
	}
	
	#endregion
}
