using UnityEngine;

public class GrenadeWeaponScript : WeaponScript
{
	public float explosionTime;
	public GameObject[] explosionPrefab;
	public float[] chanceToSeverLimbsOnHit;
	protected float DRAG_WAIT_TIME;
	protected float explosionTimer;

	protected override void Start()
	{
	}
	
	public override void DoExplosion(Vector3 iPosition)
	{
	}
	
	/// <summary>
	/// Virtual, so variants can change how damage is sent; the electric grenade overrides it.
	/// </summary>
	public virtual void DoExplosionWithDamage(float iRadius, float iPower, float iUpwardMult, Vector3 iPosition)
	{
	}
	
	protected override void OnCollisionEnter(Collision iCollision)
	{
	}
}
