/*
 * A homing virus that, on its first qualifying contact with the boss, deals melee damage, tells
 * its manager through virusHitDelegate and destroys itself. It ignores all collisions while the
 * boss is idle.
 */
using UnityEngine;

public class VirusWeaponScript : HomingWeaponScript 
{	
	public float wanderDelay;
	public float homingDelay;
	public float sickDuration;
	protected float changeColorTime = 0;
	public float vomitChance;
	
	protected bool isWandering = false;
	
	public delegate void VirusHitDelegate();
	
	/// <summary>
	/// Set by VirusWeaponManager at launch, and null until then, so it is null-checked before each
	/// call.
	/// </summary>
	public VirusHitDelegate virusHitDelegate;
	
	protected override void Start()
	{
		base.Start();
	}
	
	protected override void FixedUpdate()
	{
		base.FixedUpdate();
	}
	
	
	public override void InitWeaponScript (Vector3 iWeaponPosition, int iWeaponLevel)
	{
		base.InitWeaponScript (iWeaponPosition,iWeaponLevel);
	}
	
	protected override void OnCollisionEnter (Collision iCollision)
	{
		if(boss.curState != BossState.idle)
		{
			Collider collider = iCollision.collider;
			// The collider must belong to the boss and must not be tagged Ground or Weapon. The
			// hasCollided and weaponIsBroke flags limit the virus to a single hit.
			if(BossScript.IsCollideWithBoss(collider) && collider.tag != "Ground" && collider.tag != "Weapon" && !hasCollided && !weaponIsBroke)
			{
				hasCollided = true;
				SendBossMeleeDamage(iCollision, false);
				if(virusHitDelegate != null)
					virusHitDelegate();
				
				if(weaponIsBroke == false)
				{
					weaponIsBroke = true;
				}

				DestroyWeapon();
			}
		}
	}
	
	/// <summary>
	/// Both of these only flip isWandering.
	/// </summary>
	protected void StartWandering()
	{
		isWandering = true;
	}
	
	protected void StartHoming()
	{
		isWandering = false;
	}
}
