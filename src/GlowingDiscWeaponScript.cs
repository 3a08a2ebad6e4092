using UnityEngine;

public class GlowingDiscWeaponScript : WeaponScript
{
	public float minVel;
	public AudioClip bounceSound;
	public int totalBounces;
	public bool beingHeld;
	public GameObject bouncePS;
	protected bool firstBossHit;
	protected int bounces;
	protected Rigidbody thePhysics;

	/// <summary>
	/// Start, Update and collision handling replace the base versions without calling base.
	/// </summary>
	protected override void Start()
	{
		thePhysics = rigidbody;
		bounces = 0;
		firstBossHit = false;
	}
	
	/// <summary>
	/// A disc let go never slows below minVel.
	/// </summary>
	protected override void Update()
	{
		if ( !beingHeld && thePhysics.velocity.magnitude < minVel && thePhysics.velocity != Vector3.zero )
			thePhysics.velocity = thePhysics.velocity.normalized * minVel;
	}
	
	/// <summary>
	/// The disc bounces off what it meets at the same speed, with its sound and glow; a boss part is
	/// hurt; after totalBounces it is gone. The boss's own body collider is passed through to its parts.
	/// </summary>
	protected override void OnCollisionEnter(Collision iCollision)
	{
		ContactPoint contact = iCollision.contacts[0];
		if ( Vector3.Dot(thePhysics.velocity, contact.normal) >= 0 || IsChildOfBoss(iCollision.collider.gameObject) )
			return;
		thePhysics.velocity = Vector3.Reflect(thePhysics.velocity, contact.normal);
		bounces++;
		SoundManager.PlaySound(bounceSound, gameObject, false);
		if ( bouncePS != null )
			WeaponManagerHandler.RegisterMiscGO((GameObject)Instantiate(bouncePS, contact.point, Quaternion.identity));
		if ( BossScript.IsCollideWithBoss(iCollision.collider) )
		{
			firstBossHit = true;
			SendBossDamage(iCollision.collider);
		}
		if ( bounces >= totalBounces )
			DestroyWeapon();
	}
}
