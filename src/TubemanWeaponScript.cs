/*
 * A tube man with two physics arms. After armAttackDelay, the arms loop forever through an attack
 * phase and a rest phase. In the attack phase they are thrown up and toward the boss with
 * colliders on for armAttackTime. In the rest phase their colliders are off and their motion
 * stopped for armFlingDelay. Between attacks, Update strips the body's CharacterJoints once the
 * arms come within 20 units of each other.
 */
using UnityEngine;
using System.Collections;

public class TubeManWeaponScript : WeaponScript
{
	new public GameObject leftArm;
	new public GameObject rightArm;
	Rigidbody leftRB;
	Rigidbody rightRB;
	new public AudioClip destroySound;
	
	public float armFlingDelay;
	public float armUpwardsForce;
	
	bool attackTowardsBoss = false;
	
	public float armAttackDelay;
	public float armAttackTime;
	
	BossScript boss;
	
	protected void Start()
	{
		
		boss = BossScript.GetBossObject();
		
		// Both arm colliders start disabled, so the arms cannot touch anything before the first
		// fling.
		GameObject[] allArms = new GameObject[2] {leftArm, rightArm};
		for(int i = 0; i < allArms.Length; ++i)
			allArms[i].GetComponent<Collider>().enabled = false;

		leftRB = leftArm.GetComponent<Rigidbody>();
		rightRB = rightArm.GetComponent<Rigidbody>();	

		StartCoroutine(FlingArms());
	}
	
	/// <summary>
	/// After armAttackDelay, and again every armFlingDelay, the arms are flung up and at the boss
	/// and can hit it for armAttackTime.
	/// </summary>
	IEnumerator FlingArms()
	{
		yield return new WaitForSeconds(armAttackDelay);
		while(true)
		{
			attackTowardsBoss = true;
			foreach(Rigidbody arm in new Rigidbody[] {leftRB, rightRB})
			{
				arm.GetComponent<Collider>().enabled = true;
				// towardsBoss is a unit vector added to the scaled upward push, so the upward part
				// dominates unless armUpwardsForce is small. With no boss, the throw is straight
				// up.
				Vector3 towardsBoss = boss != null ? (boss.transform.position - arm.position).normalized : Vector3.zero;
				arm.AddForce(Vector3.up * armUpwardsForce + towardsBoss, ForceMode.Impulse);
			}
			yield return new WaitForSeconds(armAttackTime);
			attackTowardsBoss = false;
			foreach(Rigidbody arm in new Rigidbody[] {leftRB, rightRB})
			{
				arm.GetComponent<Collider>().enabled = false;
				// Zeroing velocity at the end of each attack keeps the next throw from stacking on
				// motion left over from the last one.
				arm.velocity = Vector3.zero;
			}
			yield return new WaitForSeconds(armFlingDelay);
		}
	}
	
	protected void Update()
	{
		if(attackTowardsBoss == false)
		{
			// This checks only between attacks. It removes every CharacterJoint on this object,
			// not on the arms.
			if(Vector3.Distance(leftArm.transform.position, rightArm.transform.position) < 20f)
			{
				foreach(CharacterJoint joint in GetComponents<CharacterJoint>())
				{
					Destroy(joint);
				}
			}
		}
	}
}
