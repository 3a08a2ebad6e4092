/*
 * An LWF zombie that damages the boss and plays its surprise sound on contact, and keeps damaging
 * while contact lasts until weaponIsBroke is set. resetAttack clears the flag so it can damage
 * again.
 */
using UnityEngine;

public class ZombieWeaponScript : LWFWeaponScript 
{
	public GameObject poopPrefab = null;
	
	protected float direction = 0;
	protected float cooldown = 0;
	
	protected float lifetime = 0;
	
	protected float x_offset = 0;
	protected float y_offset = 0;
	
	protected bool makingPoop = false;
	
	protected override void Awake()
	{
		base.Awake();
	}
	
	/// <summary>
	/// The empty override means the base Start never runs for this weapon.
	/// </summary>
	protected override void Start()
	{
		
	}
	
	public override void InitWeaponScript (Vector3 iWeaponPosition, int iWeaponLevel)
	{
		base.InitWeaponScript (iWeaponPosition,iWeaponLevel);
	}
	
	protected override void OnCollisionEnter(Collision iCollision)
	{
		// Enter does not set weaponIsBroke, but the first damaging Stay does. A contact therefore
		// gives one Enter hit plus one Stay hit until resetAttack clears the flag.
		if(BossScript.IsCollideWithBoss(iCollision.collider) && weaponIsBroke == false)
		{
			SendBossMeleeDamage(iCollision, false);
			playAttackSound();
		}
	}
	
	protected void OnCollisionStay(Collision iCollision)
	{
		if(BossScript.IsCollideWithBoss(iCollision.collider) && weaponIsBroke == false)
		{
			SendBossMeleeDamage(iCollision, false);
			if(weaponIsBroke == false)
				weaponIsBroke = true;
			playAttackSound();
		}
	}

	protected void playAttackSound()
	{
		SoundManager.PlaySound(SoundEnum.ZombieSurprise, gameObject, false);
	}

	protected void resetAttack()
	{
		weaponIsBroke = false;
	}
}
