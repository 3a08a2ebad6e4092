using UnityEngine;

public class GrenadeWeaponScript : WeaponScript
{
	public enum STATE
	{
		READY,
		EXPLODED
	}
	
	public float explosionTime;
	public GameObject[] explosionPrefab;
	public float[] chanceToSeverLimbsOnHit;
	public float explosionRadius = 1.5f;
	public float explosionPower = 5;
	public float explosionUpwardMult = 0.5f;
	protected float DRAG_WAIT_TIME;
	protected float explosionTimer;
	public STATE currentState;

	/// <summary>
	/// The fuse burns for explosionTime.
	/// </summary>
	protected override void Start()
	{
		base.Start();
		currentState = STATE.READY;
		Invoke("FuseBurnt", explosionTime);
	}
	
	private void FuseBurnt()
	{
		DoExplosion(transform.position);
	}
	
	/// <summary>
	/// Explodes once: the explosion of its level shows, what is near is hurt and thrown, and the
	/// grenade is gone.
	/// </summary>
	public override void DoExplosion(Vector3 iPosition)
	{
		if ( currentState == STATE.EXPLODED )
			return;
		currentState = STATE.EXPLODED;
		if ( explosionPrefab.Length > 0 )
			WeaponManagerHandler.RegisterMiscGO((GameObject)Instantiate(explosionPrefab[Mathf.Min(weaponLevel, explosionPrefab.Length - 1)], iPosition, Quaternion.identity));
		DoExplosionWithDamage(explosionRadius, explosionPower, explosionUpwardMult, iPosition);
		DestroyWeapon();
	}
	
	/// <summary>
	/// Virtual, so variants can change how damage is sent; the electric grenade overrides it.
	/// </summary>
	public virtual void DoExplosionWithDamage(float iRadius, float iPower, float iUpwardMult, Vector3 iPosition)
	{
		DoExplosion(null, iPower, 0, iRadius, iUpwardMult, iPosition);
	}
	
	/// <summary>
	/// A grenade stops where it meets the boss, and waits for its fuse there.
	/// </summary>
	protected override void OnCollisionEnter(Collision iCollision)
	{
		if ( BossScript.IsCollideWithBoss(iCollision.collider) )
			SetVelocity(Vector3.zero);
	}
}
