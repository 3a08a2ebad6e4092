/*
 * An arm trigger that damages and pushes the boss, then rests for cooldownAfterHit seconds before
 * it can do so again.
 */
using UnityEngine;

public class TubeManArmWeaponScript : WeaponScript
{
	public float cooldownAfterHit;
	public float pushForce;
	
	BossScript boss;
	protected bool hitCooldown = false;
	
	protected override void Start()
	{
		boss = BossScript.GetBossObject();
	}
	

	protected void OnTriggerEnter(Collider iCollider)
	{
		// Enter and Stay both damage and push, then rest for cooldownAfterHit.
		if(BossScript.IsCollideWithBoss(iCollider) && hitCooldown == false)
		{
			SendBossDamage(iCollider);
			// The direction points from the boss toward the arm, with z zeroed before normalising
			// so the push stays in the play plane.
			Vector3 forceDirection = this.transform.position - boss.transform.position;
			forceDirection.z = 0;
			BossScript.AddForceToBoss(forceDirection.normalized,pushForce);
			hitCooldown = true;
			// Invoke finds EndHitCooldown by name, so renaming that method silently stops the
			// cooldown from ever ending.
			Invoke("EndHitCooldown", cooldownAfterHit);
		}
	}
	
	protected void EndHitCooldown()
	{
		hitCooldown = false;
	}
	
	/// <summary>
	/// This repeats Enter's logic so that contact held through the cooldown hits again as soon as
	/// the cooldown ends.
	/// </summary>
	protected void OnTriggerStay(Collider iCollider)
	{
		if(BossScript.IsCollideWithBoss(iCollider) && hitCooldown == false)
		{
			SendBossDamage(iCollider);
			Vector3 forceDirection = this.transform.position - boss.transform.position;
			forceDirection.z = 0;
			BossScript.AddForceToBoss(forceDirection.normalized,pushForce);
			hitCooldown = true;
			Invoke("EndHitCooldown", cooldownAfterHit);
		}
	}
	
}
