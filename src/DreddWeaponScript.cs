/*
 * A bullet that sticks where it hits. A hit on a limb shoves the limb with an explosion force and
 * keeps the bullet. A hit on anything else destroys it at once. A bullet still touching
 * breakOffTime after the hit hides its visuals. It then spawns nextBullet at its own position,
 * pushed along its original line of flight, and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class DreddWeaponScript : GunWeaponScript
{
	public GameObject nextBullet;
	public GameObject explosion;
	public float launchForce;
	public float breakOffTime;
	protected float hitTime;
	protected bool hasBrokenOff;

	protected override void Start ()
	{
		base.Start();
	}
	
	protected void OnCollisionStay(Collision iCollision)
	{
		if(!hasBrokenOff && Time.time - hitTime >= breakOffTime)
		{
			hasBrokenOff = true;
			// Runs once, breakOffTime after the hit while still touching, hiding the visuals and
			// handing off to a successor bullet.
			GameObject visualBullet = gameObject.transform.FindChild("Visuals").gameObject;
			if(visualBullet.activeInHierarchy)
				visualBullet.SetActive(false);
			
			// This runs from the start point to where the bullet is now, normalized. The successor
			// therefore continues the shot's line, whatever the bullet's velocity is after
			// sticking.
			Vector3 launchVector = (gameObject.transform.position - startPosition).normalized;
			
			CreateNewBullet(gameObject.transform.position, launchVector);
		}
	}
	
	protected override void OnCollisionEnter(Collision iCollision)
	{
		base.OnCollisionEnter(iCollision);
		
		GameObject collidedGO = iCollision.gameObject;
		// The time is reset on every new contact, so the break-off delay counts from the latest
		// hit.
		hitTime = Time.time;
		Attach(iCollision);
		
		if(collidedGO.tag == "Limb")
		{
			if(collidedGO.rigidbody)
			{
				collidedGO.rigidbody.AddExplosionForce(400, gameObject.transform.position, 5);
			}
			
		}
		else
		{
			// Only limb hits survive long enough for OnCollisionStay to break them off.
			GameObject.Destroy(gameObject);
		}
	}
	
	IEnumerator breakDreddCoroutine(Vector3 position, Vector3 normal)
	{
		yield return new WaitForSeconds(breakOffTime);
		
		GameObject visualBullet = gameObject.transform.FindChild("Visuals").gameObject;
		if(visualBullet.activeInHierarchy)
			visualBullet.SetActive(false);
		
		Vector3 launchVector = (gameObject.transform.position - startPosition).normalized;
		
		CreateNewBullet(position, launchVector);
	}
	
	private void CreateNewBullet(Vector3 iPosition, Vector3 iLaunchVector)
	{
		GameObject bullet = Instantiate(nextBullet, gameObject.transform.position, nextBullet.transform.localRotation) as GameObject;
		// The new bullet is created inside this one's collider. Ignoring the pair keeps the two
		// from colliding before this bullet's destroy takes effect.
		Physics.IgnoreCollision(gameObject.collider, bullet.collider);
		
		bullet.rigidbody.AddForce(iLaunchVector * launchForce, ForceMode.Impulse);
		
		GameObject.Destroy(gameObject);
	}
}
