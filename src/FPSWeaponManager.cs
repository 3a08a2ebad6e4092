using UnityEngine;

public class FPSWeaponManager : WeaponManager
{
	public float moveToSpeed;
	public float rotateToSpeed;
	public GameObject[] shotPSOnBulletCreationPrefab;
	public Transform muzzleTransform;
	public FPSWeaponMovementType movement;
	public bool trackMovement;
	protected Camera maincamera;
	protected Camera fpscamera;

	/// <summary>
	/// None of these overrides call base, so start, action, launch, reselect and destroy handling
	/// are all replaced.
	/// </summary>
	protected override void Start()
	{
	}
	
	public override void WeaponManagerAction(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos, TouchType iTouchType)
	{
	}
	
	protected override void LaunchWeapon(WeaponScript iWeaponScript, Vector3 iLaunchVector, float iLaunchForce, bool iTapToAutoAim)
	{
	}
	
	public override void ReselectWeaponManager()
	{
	}
	
	protected override void DestroyWeaponHandler(WeaponScript iWeaponScript)
	{
	}
}
