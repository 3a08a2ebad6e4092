/*
 * Resolves an arrow's collisions. Each hit first turns the arrow along the impact velocity, using
 * a pivot chosen by the hit object's tag. A boss hit after enough flight time scores and then
 * sticks or pushes the boss, and any boss hit turns gravity and this script off. A runnable sticks
 * when wall attachment is on, and a wall hit while the boss rampages relaunches the arrow
 * mirrored. hasStabbedBoss and enabled keep each boss branch to one pass per arrow.
 */
using UnityEngine;

public class ArrowWeaponScript : HomingWeaponScript {
	
	protected const float MIN_FLY_TIME_TO_STAB_WALL = 0.02f;
	
	public bool willAttachToBoss, willAttachToWall;
	
	/// <summary>
	/// The stab joint. Used as attatchment to boss
	/// </summary>
	protected FixedJoint stabJoint;
	public bool destroyColliderAfterStabbed;
	protected bool hasAttached, hasStabbedBoss, canCollideWall;
	
	public bool LookRotation;
	
	override protected void Start() {
		base.Start();
		// Wall attachment is copied once here, so later changes to willAttachToWall do not reach
		// the collision branch.
		canCollideWall = willAttachToWall;
	}
	
	protected override void Update()
	{
		base.Update();
	}
	
	protected override void OnCollisionEnter(Collision iCollision)
	{
		Collider hitCollider = iCollision.collider;
		
		if(hitCollider.tag == GHConst.TAG_RUNNABLE) {
			GetComponent<Collider>().enabled = false;
		}
		
		// Only the first contact is used, both for the pivot tag here and for the effect position
		// and normal below.
		Transform node = iCollision.contacts[0].otherCollider.transform;
		
		// Calculating based on different pivot position
		Vector3 defaultForward = Vector3.right;
		if(node.tag == GHConst.TAG_RUNNABLE)
			defaultForward = -transform.up;
		else if(node.tag == GHConst.TAG_BOSS)
			defaultForward = -transform.right;
		else if (node.tag == GHConst.TAG_ARROW)
			defaultForward = transform.up;
		
		if (LookRotation && enabled)
			transform.rotation = Quaternion.FromToRotation(defaultForward, iCollision.relativeVelocity);
		
		if (hitCollider.tag == GHConst.TAG_BOSS && !hasStabbedBoss)
		{
			// Flight time counts from startTime; e.g. a hit 0.01 s after launch is not a complete
			// stab, so nothing scores or attaches, though the sound still plays and the arrow
			// still stops.
			bool isCompleteStab = (Time.time - startTime) >= (MIN_FLY_TIME_TO_STAB_WALL);
			if (isCompleteStab)
			{
				WeaponInteraction(hitCollider, isCompleteStab);// Score points, apply attributes, etc.
				
				SetEffect(iCollision.contacts[0].point, iCollision.contacts[0].normal);
				GetComponent<Collider>().enabled = false;
				
				if(destroyColliderAfterStabbed)
					GetComponent<Collider>().enabled = true;
				
				if (BossScript.GetBossObject() != null && this.enabled)
				{
					if(willAttachToBoss)
						Attach(iCollision);
					else
						BossScript.GetBossObject().PushBoss(velocity);
				}
			}
			
			SoundManager.PlaySound(SoundEnum.ArrowHitWall, gameObject, true);
			SetVelocity(Vector3.zero);
		}
		
		if (hitCollider.tag == GHConst.TAG_BOSS && this.enabled)
		{
			GetComponent<Rigidbody>().useGravity = false;
			// With the script disabled, every later collision skips the rotation above and this
			// branch.
			this.enabled = false;
			if(GetComponent<Collider>() != null && !destroyColliderAfterStabbed)
				Destroy(GetComponent<Collider>());
			
			if (!hasStabbedBoss && LookRotation) {
				Vector3 newRotation = transform.rotation.eulerAngles+Vector3.forward;
				// The z angle plus one degree is cut to 5 to 20% of itself and applied as an extra
				// rotation, giving the stuck arrow a small random tilt.
				newRotation.z *= Random.Range(0.05f, 0.2f);
				transform.rotation *= Quaternion.FromToRotation(defaultForward, -transform.up);
				transform.Rotate(newRotation);
			}
			
			hasStabbedBoss = true;
		}
		else if(canCollideWall && hitCollider.CompareTag(GHConst.TAG_RUNNABLE))
		{
			Attach(iCollision);
		}
		else
		{
			if (hitCollider.tag == GHConst.TAG_WALL || hitCollider.tag == GHConst.TAG_WALL_DANGERZONE)
			{
				if(BossScript.GetBossObject().isRampaging)
				{
					Vector3 mirroredOppositeVelocity = velocity;
					// Walls under a parent named RightWall or LeftWall reverse x, all others
					// reverse y; e.g. velocity (3, -4) off the left wall relaunches as (-3, -4).
					if (hitCollider.transform.parent.name.Equals("RightWall") || hitCollider.transform.parent.name.Equals("LeftWall")){
						mirroredOppositeVelocity.x *= -1;
					}
					else {
						mirroredOppositeVelocity.y *= -1;
					}
					
					Launch(mirroredOppositeVelocity, true);
				}
			}
		}	
	}
}
