/*
 * A grenade tinted yellow at start. Its boss damage is replaced by a flinch that lasts the level's
 * electrifiedTime.
 */
using UnityEngine;
using System.Collections;

public class ElectricGrenadeWeaponScript : GrenadeWeaponScript
{
	public float[] electrifiedTime;
	
	protected override void Start()
	{
		base.Start();
		
		tk2dSprite mySprite = gameObject.GetComponentInChildren<tk2dSprite>();
		
		if (mySprite != null)
			mySprite.color = new Color32(255, 255, 100, 255);
	}
	
	public override void DoExplosionWithDamage(float iRadius, float iPower, float iUpwardMult, Vector3 iPosition)
	{
		base.DoExplosionWithDamage(iRadius, iPower, iUpwardMult, iPosition);
	}
	
	/// <summary>
	/// The part passed in does not choose the target: the whole boss flinches. The flinch point is
	/// 0.08 right, 0.08 down and 5 back in z from the grenade, at the grenade's velocity.
	/// </summary>
	protected override void SendBossDamage(BodyPart iBodyPart)
	{
		// HARDCODED: This weapon only works on easy, so just send electric damage to boss
		boss.Flinch(electrifiedTime[weaponLevel], rigidbody.position + new Vector3(0.08f, -0.08f, -5), rigidbody.velocity);
	}
	
	IEnumerator electrifyCoroutine()
	{
		tk2dSprite mySprite = gameObject.GetComponent<tk2dSprite>();
		
		if (mySprite != null)
			mySprite.color = new Color32(255, 255, 100, 255);
		
		yield return new WaitForSeconds(0.6f);
		
		DoExplosion(rigidbody.position);
	}
}
