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
	/// The clip comes back full once reloadTime has passed; the gun springs back from its recoil and
	/// its trigger from its pull.
	/// </summary>
	protected override void Update()
	{
		base.Update();
		if ( ammoReloadTimer > 0 )
		{
			ammoReloadTimer -= Time.deltaTime;
			if ( ammoReloadTimer <= 0 )
			{
				ammoRemain = ammoCount[(int)weaponLevel];
				SoundManager.PlaySound(clipReloadSound, gameObject, false);
			}
		}
		ExecuteRecoil();
		if ( TriggerRotated )
		{
			WeaponTrigger.transform.localRotation = Quaternion.identity;
			TriggerRotated = false;
		}
	}
	
	/// <summary>
	/// The gun starts with a full clip of its level, and refills it at each upgrade.
	/// </summary>
	public override void InitWeaponManager(WeaponID iWeaponID)
	{
		base.InitWeaponManager(iWeaponID);
		boss = BossScript.GetBossObject();
		ammoRemain = ammoCount[(int)weaponLevel];
		flipScale = Mathf.Abs(transform.localScale.x);
		weaponActive = true;
		WeaponInfo info = GameModel.instance.weaponModel.allWeaponInfo[weaponID];
		info.updatedWeaponLevelDelegate -= UpgradeGunHandler;
		info.updatedWeaponLevelDelegate += UpgradeGunHandler;
	}
	
	/// <summary>
	/// A touch turns the gun to the point touched and, while the clip holds a bullet, fires one from
	/// the muzzle there; the last bullet starts the reload.
	/// </summary>
	public override void WeaponManagerAction(GameObject iTouchedGO, Vector3 iBeganPos, Vector3 iEndedPos, TouchType iTouchType)
	{
		if ( iTouchType != TouchType.Began || ammoRemain <= 0 )
			return;
		RotateLauncher(iEndedPos);
		if ( WeaponTrigger != null )
		{
			WeaponTrigger.transform.localRotation = Quaternion.Euler(0, 0, TriggerRotation);
			TriggerRotated = true;
		}
		WeaponScript bullet = CreateWeapon(muzzleTransform.position);
		if ( bullet == null )
			return;
		LaunchWeapon(bullet, iEndedPos - muzzleTransform.position, launchForce[Mathf.Min((int)weaponLevel, launchForce.Length - 1)], true);
		ammoRemain--;
		if ( ammoRemain == 0 )
			ReloadGun();
	}
	
	/// <summary>
	/// Aiming, reloading and recoil are virtual so that gun subclasses can change each step
	/// separately. The gun turns about z to face the aim, mirrored when the aim lies to its left.
	/// </summary>
	protected virtual void RotateLauncher(Vector3 aimPosition)
	{
		Vector3 aim = aimPosition - transform.position;
		Vector3 scale = transform.localScale;
		scale.x = aim.x < 0 ? -flipScale : flipScale;
		transform.localScale = scale;
		transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(aim.y, aim.x) * Mathf.Rad2Deg + (aim.x < 0 ? 180 : 0));
	}
	
	/// <summary>
	/// The bullet leaves within accuracyAngle of the aim, with the muzzle's flash and a shell popped
	/// from the gun, which recoils.
	/// </summary>
	protected override void LaunchWeapon(WeaponScript iWeaponScript, Vector3 iLaunchVector, float iLaunchForce, bool iTapToAutoAim)
	{
		float spread = accuracyAngle[(int)weaponLevel];
		iLaunchVector = Quaternion.Euler(0, 0, Random.Range(-spread, spread)) * iLaunchVector;
		if ( shotPSOnBulletCreationPrefab != null && shotPSOnBulletCreationPrefab.Length > 0 )
			WeaponManagerHandler.RegisterMiscGO((GameObject)Instantiate(shotPSOnBulletCreationPrefab[Mathf.Min((int)weaponLevel, shotPSOnBulletCreationPrefab.Length - 1)], muzzleTransform.position, transform.rotation));
		if ( bulletShellPrefab != null )
		{
			GameObject shell = (GameObject)Instantiate(bulletShellPrefab, bulletShellPopTransform.position, transform.rotation);
			WeaponManagerHandler.RegisterMiscGO(shell);
			shell.rigidbody.AddForce(transform.up * bulletShellPopForce, ForceMode.Impulse);
		}
		base.LaunchWeapon(iWeaponScript, iLaunchVector, iLaunchForce, iTapToAutoAim);
		DoRecoil(transform.right * transform.localScale.x / flipScale);
	}
	
	/// <summary>
	/// The empty clip drops out of the gun and the reload begins.
	/// </summary>
	protected virtual void ReloadGun()
	{
		if ( ammoClip != null )
		{
			GameObject clip = (GameObject)Instantiate(ammoClip, transform.position, transform.rotation);
			clip.rigidbody.AddForce(Vector3.down * clipEjectForce, ForceMode.Impulse);
			Destroy(clip, clipDestroyTime);
		}
		SoundManager.PlaySound(clipEjectSound, gameObject, false);
		ammoReloadTimer = reloadTime[(int)weaponLevel];
	}
	
	/// <summary>
	/// The gun is kicked back against the shot by recoilDist, and comes back over recoilTime.
	/// </summary>
	protected virtual void DoRecoil(Vector3 direction)
	{
		recoilStart = Time.time;
		recoilTimer = recoilTime[(int)weaponLevel];
		transform.position -= direction.normalized * recoilDist[(int)weaponLevel];
	}
	
	protected virtual void ExecuteRecoil()
	{
		if ( recoilTimer <= 0 )
			return;
		float step = Mathf.Min(Time.deltaTime, recoilTimer);
		recoilTimer -= step;
		transform.position += (transform.right * transform.localScale.x / flipScale) * recoilDist[(int)weaponLevel] * step / recoilTime[(int)weaponLevel];
	}
	
	/// <summary>
	/// An upgraded gun takes its new level with a full clip.
	/// </summary>
	protected void UpgradeGunHandler(WeaponLevel iWeaponLevel)
	{
		weaponLevel = iWeaponLevel;
		ammoRemain = ammoCount[(int)weaponLevel];
	}
}
