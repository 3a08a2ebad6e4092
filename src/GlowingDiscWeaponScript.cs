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
	}
	
	protected override void Update()
	{
	}
	
	protected override void OnCollisionEnter(Collision iCollision)
	{
	}
}
