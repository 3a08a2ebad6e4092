/*
 * A throwing sai that collides like a throwing knife and only adds a blood image name.
 */
using UnityEngine;

public class ThrowingSaiWeaponScript : ThrowingKnifeWeaponScript
{
	public string saiBloodImage;
	
	protected override void OnCollisionEnter (Collision iCollision)
	{
		base.OnCollisionEnter (iCollision);
		
	}
}
