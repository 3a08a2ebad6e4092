/*
 * A spell item that rises out of the ground to the point touched, punches the boss there and flies
 * away. InitWeaponScript computes the floor below the touch and starts the rise. The rise tweens
 * the item diagonally up from under the floor, taking the parent's rotation and scale. Two timers
 * run alongside it. One plays the impact sound and camera crack on arrival. The other bobs the
 * item, then punches: it lifts the rigidbody, damages the first boss collider within punchRadius,
 * and starts the fly-away. The fly-away leaves particle bursts behind for as long as the object
 * exists.
 */
using UnityEngine;
using System.Collections;

public class EarthSpellWeaponScript : WeaponScript
{
	protected GameObject floor;
	
	public float depthUnderGround = -7.0f;
	public float heightAboveGround = 7.0f;
	public float xOffsetAmount = 5.0f;
	public GameObject outOfGroundPS;
	public GameObject backToGroundPS;
	public GameObject flyAwayPS;
	public AudioClip flyawayBossSound;
	public AudioClip flyawayTingSound;
	public AudioClip impactScreenSound;
	public GameObject screenCrack;
	
	public GameObject disappearTwinklePS;
	public float inTime = 2f;
	public float hangTime = 1.5f;
	public float outTime = 1f;
	
	public float punchRadius = 0.5f;
	private Vector3 floorPosition;
	
	/// <summary>
	/// The item comes out of the ground under the point touched and rises to it.
	/// </summary>
	public override void InitWeaponScript(Vector3 iWeaponPosition, int iWeaponLevel)
	{
		base.InitWeaponScript(iWeaponPosition, iWeaponLevel);
		// For example, a touch at y 3 with heightAboveGround 7 puts the floor at -4. The rise then
		// starts at -4 + depthUnderGround = -11 and ends at -4 + 7 = 3, back at the touch.
		floorPosition = iWeaponPosition - Vector3.up * heightAboveGround;
		StartCoroutine(VerticalItemCoroutine(floorPosition, true));
	}
	
	protected override void SetAlternateImage()
	{
	}
	
	public void doPunch()
	{
		// The rigidbody is looked up here if the base has not already set it.
		if (thePhysics == null)
		{
			thePhysics = gameObject.GetComponent<Rigidbody>();
		}
		
		thePhysics.velocity = new Vector3(0, 2f, 0);
		
		// With 6 seconds, the item holds its first velocity for 1 second. It then waits 5.3 more
		// seconds (clamped to at least zero) before the final lift.
		StartCoroutine(enableGroundCollider(6));
	}
	
	IEnumerator enableGroundCollider(int seconds)
	{
		yield return new WaitForSeconds(1.0f);
		
		//remember- still using the physicsMovie slows, so we need to cancel that out.
		thePhysics.velocity = new Vector3(0, 0.05f, 0);
		
		yield return new WaitForSeconds(Mathf.Clamp(seconds - 0.7f, 0.0f, float.MaxValue));
		
		if(thePhysics != null) // Check if physics is still alive
		{
			//remember- still using the physicsMovie slows, so we need to cancel that out.
			thePhysics.velocity = new Vector3(0.05f, 2.0f, 0.0f);
		}
	}

	/// <summary>
	/// Left empty so that contacts on the way up do nothing. Damage comes only from the overlap
	/// test in punchBossAfterTime.
	/// </summary>
	protected override void OnCollisionEnter(Collision iCollision)
	{
	}
	
	IEnumerator VerticalItemCoroutine(Vector3 floor, bool goingUp)
	{
		// The tweens, not physics, move the item during the rise.
		rigidbody.isKinematic = true;
		
		Transform itemTransform = transform;
		// The parent's rotation and scale are the targets the item settles into as it arrives.
		Transform starterTransform = transform.parent;
		
		Vector3 startPos = itemTransform.position;
		
		if (goingUp)
		{
			// The item starts xOffsetAmount to the side and depthUnderGround below the floor, so
			// it slides in on a slant.
			itemTransform.position = new Vector3(startPos.x + xOffsetAmount, floor.y + depthUnderGround, startPos.z);
			transform.renderer.enabled = true;
			
			GameObject backToGroundGO = GameObject.Instantiate(backToGroundPS, itemTransform.position, Quaternion.identity) as GameObject;
			backToGroundGO.particleSystem.startColor = GHTool.GetColorForWeapon(weaponID);
			iTween.MoveTo(itemTransform.gameObject, iTween.Hash("position", new Vector3(startPos.x, floor.y + heightAboveGround, startPos.z + 0f), "time", inTime));
			iTween.RotateTo(itemTransform.gameObject, iTween.Hash("rotation", starterTransform.rotation.eulerAngles, "time", inTime));
			iTween.ScaleTo(itemTransform.gameObject, iTween.Hash("scale", starterTransform.localScale, "time", inTime));
			// Both coroutines wait inTime, so the punch and the screen impact coincide with the
			// arrival.
			StartCoroutine(punchBossAfterTime(inTime));
			StartCoroutine(backToGroundParticles(inTime));
		}
		else
		{
			iTween.MoveTo(itemTransform.gameObject, iTween.Hash("position", new Vector3(itemTransform.position.x, floor.y + heightAboveGround, itemTransform.position.z), "time", hangTime, "easetype", iTween.EaseType.spring, "loopType", iTween.LoopType.none));
			iTween.RotateTo(itemTransform.gameObject, iTween.Hash("y", 3f, "time", hangTime, "loopType", "pingpong", "delay", 0.01));
			
			GameObject flyAwayGO = GameObject.Instantiate(flyAwayPS, itemTransform.position, itemTransform.rotation) as GameObject;
			flyAwayGO.particleSystem.startColor = GHTool.GetColorForWeapon(weaponID);
			
			yield return new WaitForSeconds(hangTime);
			
			// Random.Range with ints gives x from -5 to 4. The flight leans a little to one side
			// but is mostly upward.
			Vector3 flyDir = new Vector3(Random.Range(-5, 5), 15, 2).normalized;
			
			GameObject clone = (GameObject)GameObject.Instantiate(disappearTwinklePS);
			ParticleSystem clonePS = clone.particleSystem;
			clonePS.startColor = GHTool.GetColorForWeapon(weaponID);
			clone.transform.position = new Vector3(itemTransform.position.x, itemTransform.position.y, itemTransform.position.z - 1.0f);
			
			// The distance is weaponFlyTime units along the unit direction, covered in outTime
			// seconds.
			iTween.MoveTo(gameObject, iTween.Hash("position", gameObject.transform.position + flyDir * weaponFlyTime, "time", outTime, "loopType", "none", "delay", 0.1f));
			iTween.RotateTo(gameObject, iTween.Hash("z", gameObject.transform.rotation.eulerAngles.z + Random.Range(-400, 400), "time", weaponFlyTime + 1));
			iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.3f, 0.3f, 0.3f), "time", weaponFlyTime + 1));
			
			// Nothing here ends this loop. A burst appears at the item every 0.7 seconds until the
			// object or its coroutines are destroyed.
			while(true)
			{
				GameObject fly = GameObject.Instantiate(flyAwayPS, new Vector3(transform.position.x, transform.position.y, startingZPos), Quaternion.identity) as GameObject;
				fly.transform.position = transform.position;
				fly.particleSystem.startColor = GHTool.GetColorForWeapon(weaponID);
				
				yield return new WaitForSeconds(0.7f);
			}
		}
	}
	
	IEnumerator punchBossAfterTime(float time)
	{
		// The item bobs for time - 1 seconds, then one more second passes. The punch therefore
		// lands exactly time seconds after the rise began; with inTime 2, that is 1 + 1.
		StartCoroutine(hangingItem(time - 1));
		yield return new WaitForSeconds(time - 1);
		// Risen, it punches the boss part it reached, and flies away.
		yield return new WaitForSeconds(1);
		doPunch();
		foreach (Collider nearCollider in Physics.OverlapSphere(transform.position, punchRadius))
		{
			if (BossScript.IsCollideWithBoss(nearCollider))
			{
				SendBossDamage(nearCollider);
				// Only the first boss collider found in the sphere is damaged.
				break;
			}
		}
		// The second call, with goingUp false, is the fly-away branch.
		StartCoroutine(VerticalItemCoroutine(floorPosition, false));
	}
	
	IEnumerator hangingItem(float time)
	{
		iTween.MoveBy(gameObject, iTween.Hash("amount", new Vector3(0, 0.5f, 0), "time", time, "loopType", "pingpong"));
		iTween.RotateBy(gameObject, iTween.Hash("amount", new Vector3(0, 0.2f, 0), "time", time, "loopType", "pingpong"));		
		yield return new WaitForSeconds(time);
	}
	
	IEnumerator backToGroundParticles(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		if (impactScreenSound != null)
		{
			SoundManager.PlaySound(impactScreenSound, gameObject, false, 1f);
		}
		
		if (screenCrack != null)
		{
			GameObject go = GameObject.Instantiate(screenCrack) as GameObject;
			go.particleSystem.startColor = GHTool.GetColorForWeapon(weaponID);
			// Parented to the main camera, the crack stays fixed on screen as the camera moves.
			go.transform.parent = Camera.main.transform;
		}
	}
}
