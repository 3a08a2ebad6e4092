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
	/// Start, action and launch do not call base, so they replace its handling: the gun shoots at
	/// what the finger touches instead of throwing.
	/// </summary>
	protected override void Start()
	{
		maincamera = Camera.main;
		fpscamera = GetComponentInChildren<Camera>();
	}
	
	/// <summary>
	/// A touch on something: the gun turns to it (and, when it follows the touch, moves under it),
	/// the muzzle flashes, and a shot flies from the muzzle at it.
	/// </summary>
	public override void WeaponManagerAction(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos, TouchType iTouchType)
	{
		if ( iTouchType != TouchType.Began || iTouchedGO == null )
			return;
		if ( movement == FPSWeaponMovementType.FollowTouch )
			transform.position = new Vector3(iEndedPos.x, transform.position.y, transform.position.z);
		Vector3 aim = iEndedPos - transform.position;
		transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(aim.y, aim.x) * Mathf.Rad2Deg - 90);
		foreach ( GameObject shotPS in shotPSOnBulletCreationPrefab )
			WeaponManagerHandler.RegisterMiscGO((GameObject)Instantiate(shotPS, muzzleTransform.position, muzzleTransform.rotation));
		FPSWeaponScript shot = (FPSWeaponScript)CreateWeapon(muzzleTransform.position);
		if ( shot != null )
			shot.AttackOnObject(iTouchedGO);
	}
	
	protected override void LaunchWeapon(WeaponScript iWeaponScript, Vector3 iLaunchVector, float iLaunchForce, bool iTapToAutoAim)
	{
	}
	
	public override void ReselectWeaponManager()
	{
		base.ReselectWeaponManager();
	}
	
	protected override void DestroyWeaponHandler(WeaponScript iWeaponScript)
	{
		base.DestroyWeaponHandler(iWeaponScript);
	}
}
