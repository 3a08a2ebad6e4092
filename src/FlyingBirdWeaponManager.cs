/*
 * Lays out the bird's body and neck at start from the head radius. While a drag moves, it turns
 * the bird to point from the manager toward the finger.
 */
using UnityEngine;

public class FlyingBirdWeaponManager : WeaponManager
{
	public GameObject birdBody;
	public GameObject birdNeck;
	
	protected bool touchingScreen;
	protected bool birdSwiped;
	
	protected BossScript boss;
	
	protected float headRadius = 0.15f;
	protected float bodyLength = 1f;
	protected float neckLength = 0.5f;
	
	protected override void Start ()
	{
		base.Start();
		
		// With body length 1 and head radius 0.15, the body scales to 0.85 and shifts -0.425 in x.
		// The neck, length 0.5, scales to 0.7 and sits at x 0.2125.
		birdBody.transform.localScale = new Vector3 ((bodyLength - headRadius) / bodyLength, (bodyLength - headRadius) / bodyLength, (bodyLength - headRadius) / bodyLength);
		
		birdBody.transform.localPosition = new Vector3((-(bodyLength - headRadius) / 2), 0f);
		
		birdNeck.transform.localScale = new Vector3 ((neckLength - headRadius) / neckLength, (neckLength - headRadius) / neckLength, (neckLength - headRadius) / neckLength);
		
		birdNeck.transform.localPosition = new Vector3((bodyLength - headRadius) / 4, 0f);
	}
	
	public override void WeaponManagerAction (GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos, TouchType iTouchType)
	{
		base.WeaponManagerAction (iTouchedGO, iBeganPos, iEndedPos, iTouchType);
		if ( iTouchType == TouchType.Moved )
			RotateAndStretchBird(iBeganPos, iEndedPos);
	}
	
	protected override void LaunchWeapon (WeaponScript iWeaponScript, Vector3 iLaunchVector, float iLaunchForce, bool iTapToAutoAim)
	{
		base.LaunchWeapon (iWeaponScript, iLaunchVector, iLaunchForce, iTapToAutoAim);
	}
	
	protected virtual void RotateBird(Vector3 aimVector)
	{
		// Rotating the body's parent turns the body and neck together.
		birdBody.transform.parent.transform.eulerAngles = new Vector3(0.0f, 0.0f, Mathf.Atan2(aimVector.y, aimVector.x) * Mathf.Rad2Deg);
	}
	
	protected virtual void RotateAndStretchBird(Vector3 iBeganPos, Vector3 iEndedPos)
	{
		Vector3 aimVector = (iEndedPos - gameObject.transform.position).normalized;
		
		// The bird turns only when the drag has moved more than 0.1 on x or on y from where it
		// began.
		if(!(iBeganPos.x >= iEndedPos.x - 0.1f && iBeganPos.x <= iEndedPos.x + 0.1f)
			|| !(iBeganPos.y >= iEndedPos.y - 0.1f && iBeganPos.y <= iEndedPos.y + 0.1f))
		{
			RotateBird(aimVector);
		}
	}
}
