/*
 * A throwing knife that collides exactly like an arrow.
 */
using UnityEngine;

public class ThrowingKnifeWeaponScript : ArrowWeaponScript
{
	
	protected override void OnCollisionEnter (Collision iCollision)
	{
		base.OnCollisionEnter (iCollision);
	}
}
