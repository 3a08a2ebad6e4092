using UnityEngine;

/// <summary>
/// A weapon whose flight bends toward the boss: each physics step its velocity turns by
/// homingRate toward the boss's body part nearest to it, keeping its speed.
/// </summary>
public class HomingWeaponScript : WeaponScript
{
	public float homingRate;

	protected override void FixedUpdate()
	{
		base.FixedUpdate();
		boss = BossScript.GetBossObject();
		if ( boss == null || boss.isDead || thePhysics == null || thePhysics.isKinematic || homingRate <= 0 || !enabled )
			return;
		BodyPart nearest = null;
		foreach ( BodyPart bodyPart in boss.GetComponentsInChildren<BodyPart>() )
			if ( nearest == null || (bodyPart.transform.position - theTransform.position).sqrMagnitude < (nearest.transform.position - theTransform.position).sqrMagnitude )
				nearest = bodyPart;
		if ( nearest == null )
			return;
		float speed = thePhysics.velocity.magnitude;
		Vector3 toTarget = (nearest.transform.position - theTransform.position).normalized;
		Vector3 direction = Vector3.Lerp(thePhysics.velocity.normalized, toTarget, homingRate * Time.fixedDeltaTime).normalized;
		SetVelocity(direction * speed);
	}
}
