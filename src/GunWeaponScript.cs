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
	}
	
	/// <summary>
	/// DreddWeaponScript calls this before its own limb check, so this runs first on every hit.
	/// </summary>
	protected override void OnCollisionEnter(Collision iCollision)
	{
	}
	
	public override void DestroyWeapon()
	{
	}
}
