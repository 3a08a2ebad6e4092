using UnityEngine;

public class GunWeaponManager : WeaponManager
{
	public bool isGunInFrontOfBoss;
	public int[] ammoCount;
	public float[] reloadTime;
	public AudioClip clipEjectSound;
	public AudioClip clipReloadSound;
	/// <summary>
	/// ammoRemain and ammoReloadTimer hold the live firing state; the public arrays above and below
	/// are configuration.
	/// </summary>
	protected int ammoRemain;
	protected float ammoReloadTimer;
	public GameObject ammoClip;
	public float clipEjectForce;
	public float clipDestroyTime;
	public GameObject[] shotPSOnBulletCreationPrefab;
	public float bulletShellPopForce;
	public GameObject bulletShellPrefab;
	public Transform muzzleTransform;
	public Transform bulletShellPopTransform;
	public float[] accuracyAngle;
	public bool allowManualFiring;
	public bool popBulletShellsInfrontOfGun;
	public GameObject WeaponTrigger;
	public float TriggerRotation;
	protected bool TriggerRotated;
	protected BossScript boss;
	protected bool weaponActive;
	protected float flipScale;
	public float[] recoilDist;
	public float[] recoilTime;
	protected float recoilStart;
	protected float recoilTimer;
	public bool followCamera;

	/// <summary>
	/// DreddWeaponManager overrides Update and WeaponManagerAction and calls these base versions
	/// first.
	/// </summary>
	protected override void Update()
	{
		base.Update();
	}
	
	public override void InitWeaponManager(WeaponID iWeaponID)
	{
		base.InitWeaponManager(iWeaponID);
	}
	
	/// <summary>
	/// A touch fires a bullet from the muzzle at the point touched.
	/// </summary>
	public override void WeaponManagerAction(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos, TouchType iTouchType)
	{
		if ( iTouchType != TouchType.Began )
			return;
		WeaponScript bullet = CreateWeapon(muzzleTransform.position);
		if ( bullet != null )
			LaunchWeapon(bullet, iEndedPos - muzzleTransform.position, launchForce[Mathf.Min((int)weaponLevel, launchForce.Length - 1)], true);
	}
	
	/// <summary>
	/// Aiming, reloading and recoil are virtual so that gun subclasses can change each step
	/// separately.
	/// </summary>
	protected virtual void RotateLauncher(Vector3 aimPosition)
	{
	}
	
	protected override void LaunchWeapon(WeaponScript iWeaponScript, Vector3 iLaunchVector, float iLaunchForce, bool iTapToAutoAim)
	{
		base.LaunchWeapon(iWeaponScript, iLaunchVector, iLaunchForce, iTapToAutoAim);
	}
	
	protected virtual void ReloadGun()
	{
	}
	
	protected virtual void DoRecoil(Vector3 direction)
	{
	}
	
	protected virtual void ExecuteRecoil()
	{
	}
	
	protected void UpgradeGunHandler(WeaponLevel iWeaponLevel)
	{
	}
}
