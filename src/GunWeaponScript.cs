using UnityEngine;

public class GunWeaponScript : WeaponScript
{
	public bool destroyOnCollision;
	public bool bloodOnCamera;
	public bool bulletHoles;
	public float bulletChance;
	public float[] chanceToSeverLimbsOnHit;
	public GameObject trailPS;
	protected GameObject trailPSGO;

	/// <summary>
	/// The shot flies with its trail; a follow-up cloned from a shot in flight keeps the one it came with.
	/// </summary>
	protected override void Start()
	{
		base.Start();
		if ( trailPS != null && trailPSGO == null )
		{
			trailPSGO = (GameObject)Instantiate(trailPS, transform.position, transform.rotation);
			trailPSGO.transform.parent = transform;
		}
	}
	
	/// <summary>
	/// DreddWeaponScript calls this before its own limb check, so this runs first on every hit.
	/// A bullet hurts the boss part it hits; by its chance it leaves a bullet hole there, where the
	/// server allows them, and it may splash blood on the camera.
	/// </summary>
	protected override void OnCollisionEnter(Collision iCollision)
	{
		bool isBossHit = !hasCollided && BossScript.IsCollideWithBoss(iCollision.collider);
		base.OnCollisionEnter(iCollision);
		if ( !isBossHit )
			return;
		if ( bulletHoles && GameModel.instance.serverVars.canCutLimbsAndBulletHoles && Random.value < bulletChance )
			PlaceRemains(new GameObject[] { BossHandler.instance.bossBulletHolePrefab }, iCollision.contacts[0].point, iCollision.gameObject, 0, 0);
		if ( bloodOnCamera )
			Camera.main.GetComponent<CameraScript>().AddScreenBlood();
	}
	
	/// <summary>
	/// The trail stays behind to fade out as the bullet goes.
	/// </summary>
	public override void DestroyWeapon()
	{
		if ( trailPSGO != null )
		{
			trailPSGO.transform.parent = null;
			trailPSGO.particleSystem.Stop();
			Destroy(trailPSGO, trailPSGO.particleSystem.startLifetime);
		}
		base.DestroyWeapon();
	}
}
