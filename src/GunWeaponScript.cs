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
	protected Rigidbody thePhysics;

	protected override void Start()
	{
		base.Start();
		thePhysics = rigidbody;
	}
	
	/// <summary>
	/// DreddWeaponScript calls this before its own limb check, so this runs first on every hit.
	/// A bullet hurts the boss part it hits.
	/// </summary>
	protected override void OnCollisionEnter(Collision iCollision)
	{
		base.OnCollisionEnter(iCollision);
	}
	
	public override void DestroyWeapon()
	{
		base.DestroyWeapon();
	}
}
