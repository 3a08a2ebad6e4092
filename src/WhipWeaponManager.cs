/*
 * Drives the whip from touches. When a touch ends, the manager moves the whip toward the end point
 * over swipeTimer and starts the lash. A touch beginning does nothing.
 */
using UnityEngine;

public class WhipWeaponManager : WeaponManager
{
	protected WhipWeaponScript whipWeaponScript;
	protected BossScript boss;
	
	protected override void Start()
	{
		base.Start();
		boss = (BossScript)FindObjectOfType(typeof(BossScript));
		disablePlaySceneDragging = true;
	}
	
	public override void WeaponManagerAction(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos, TouchType iTouchType)
	{
		// The whip is searched for on every action. If there is none in the scene, the touch is
		// ignored.
		whipWeaponScript = (WhipWeaponScript)FindObjectOfType(typeof(WhipWeaponScript));
		if(whipWeaponScript != null)
		{
			switch(iTouchType)
			{
				case TouchType.Began:
					break;
				case TouchType.Ended:
					// move the whip according to drag
					whipWeaponScript.MoveWeapon(iTouchedGO, iBeganPos, iEndedPos, swipeTimer);
					// do whip animation
					whipWeaponScript.StartWhip();
					break;
			}
		}
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
