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
	

	protected void OnTriggerEnter(Collider iCollision)
	{
		// Enter and Stay both damage and push on every physics step of contact while hitCooldown
		// is false.
		if(BossScript.IsCollideWithBoss(iCollision) && hitCooldown == false)
		{
			SendBossDamage(iCollision);
			// The direction runs from the boss toward the arm, with z dropped so the push stays in
			// the play plane.
			Vector3 forceDirection = this.transform.position - boss.transform.position;
			forceDirection.z = 0;
			BossScript.AddForceToBoss(forceDirection.normalized,pushForce);
		}
	}
	
	protected void OnTriggerStay(Collider iCollision)
	{
		if(BossScript.IsCollideWithBoss(iCollision) && hitCooldown == false)
		{
			SendBossDamage(iCollision);
			Vector3 forceDirection = this.transform.position - boss.transform.position;
			forceDirection.z = 0;
			BossScript.AddForceToBoss(forceDirection.normalized,pushForce);
		}
	}
	
}
