/*
 * A melee racket that hurts the boss on contact, leaves a scratch wound on the boss part nearest
 * the hit, bursts tennis balls it strikes, and destroys itself after enough hits. Start subscribes
 * to the DraggableObject's touch callbacks, and these keep IsBeingDragged current.
 * OnCollisionEnter passes that flag with each damage call and adds to HitCounter. Update watches
 * the counter and, once it reaches four, runs the achievement and destroy step a single time,
 * guarded by isWeaponDestroying. Update does nothing while the main menu is open or the game is
 * paused.
 */
using UnityEngine;
using System;

public class TennisRacketWeaponScript : MeleeWeaponScript 
{
	public AudioClip hitSound;
	public AudioClip tennisBallHitSound;
	public AudioClip tennisRacketTearingSound;
	
	public GameObject TennisBall;
	public GameObject Net;
	public GameObject NetImage;
	
	BossScript BS;
	protected float sphereColliderRadius;
	protected bool hasShrinkCollider = false;
	
	protected float defaultZpos;
	protected float tempScaleNetImagez = 0;
	
	protected bool canThrowTennisBall = false;
	
	protected ConfigurableJoint joint;
	protected bool isBossAttached;
	protected bool attached;
	protected bool isClockwise = false;
	protected bool isAntiClockwise = false;
	
	protected bool IsBeingDragged;
	
	protected int HitCounter = 0;
	
	
	public GameObject tennisRacketExplodePs;
	public GameObject tennisRacketHitPs;
	
	protected float angularVelocity;
	protected float velocity1;
	protected float lastX;
	protected float velocity;
	protected float MAX_ANGLE = 180f;
	
	public float MIN_VELOCITY_TO_FLIP = 0.1f;
	
	protected override void Start()
	{	
		BS = BossScript.GetBossObject();
		base.Start();
		// Start needs a SphereCollider and a DraggableObject on the same transform. Without
		// either, the radius read or the delegate subscription throws.
		SphereCollider sphereCollider = (SphereCollider)theTransform.GetComponent(typeof(SphereCollider));
		sphereColliderRadius = sphereCollider.radius;
		
		weaponIsBroke = false;
		
		DraggableObject draggableObject = (DraggableObject)theTransform.GetComponent(typeof(DraggableObject));
		// Begin and move set IsBeingDragged true, and end clears it. The flag therefore tells each
		// damage call whether the finger is still holding the racket.
		draggableObject.touchDraggedDelegate += OnDragMoved;
		draggableObject.touchBeganDelegate += OnDragBegin;
		draggableObject.touchEndedDelegate += OnDragEnd;
	}
	
	protected virtual void OnDragEnd()
	{
		IsBeingDragged = false;
		
	}
	
	protected virtual void OnDragMoved ()
	{
		IsBeingDragged = true;
		
	}
	
	protected virtual void OnDragBegin()
	{
		IsBeingDragged = true;
	}

	
	protected override void Update()
	{
		
		if(!HUD.isMainMenuOpen && !GameModel.isPaused){
			base.Update();
			// The fourth counted hit reaches the threshold. isWeaponDestroying keeps later frames
			// from unlocking the achievements or calling DestroyWeapon again.
			if(HitCounter >= 4){
				if(!isWeaponDestroying){
						isWeaponDestroying = true;
						// The achievement key is built by appending weaponID to the fixed prefix,
						// so each racket type unlocks its own entry.
						Achievements.UnlockAchievement("RacketDestroy" + weaponID,1);
						Achievements.IncrementAchievement(Achievements._21_KK,1);
						Achievements.IncrementAchievement(Achievements._23_KK,1);
						theTransform.gameObject.SetActiveRecursively(false);
						DestroyWeapon();
				}
			}	
		}
	}
	
	protected override void OnCollisionEnter (Collision iCollision)
	{
		Collider collider = iCollision.collider;
		// A hit counts as damage only if the collider is none of the excluded tags, is not a child
		// of the boss, has no "tennisball" in its name (in any letter case), and hasCollided is
		// still clear. Walls and balls fall through to the branches below.
		if(collider.tag != "Ground" && collider.tag != "Wall" && collider.tag != "Egg" && collider.tag != "Tentacle" && !IsChildOfBoss(collider.gameObject) && collider.name.IndexOf("tennisball", System.StringComparison.CurrentCultureIgnoreCase) < 0 && !hasCollided)
		{
			hasCollided = true;
			SendBossMeleeDamage(iCollision, IsBeingDragged);
			
			HitCounter += 1;
			// Start clears weaponIsBroke, so the wound and tearing sound happen on
			// the first damaging hit only.
			if(weaponIsBroke == false)
			{
					weaponIsBroke = true;
					WoundID _woundID = new WoundID();
					if(weaponID == WeaponID.TennisRacketA)
					{
						_woundID = WoundID.TennisRacketAScratch;
					}
					else
					{
						_woundID = WoundID.TennisRacketBScratch;
					}
					#region  adding wound for racket
					// This searches every active transform under the struck collider, itself
					// included, for the one nearest the first contact point. On a tie the earlier
					// one is kept. The wound strength is then drawn between 0.5 and 1.
					Transform[] hitTransforms = iCollision.contacts[0].otherCollider.gameObject.GetComponentsInChildren<Transform>(false);
					GameObject closestTransform = null;
					for(int i = 0; i < hitTransforms.Length; i++){
						if(closestTransform == null){
							closestTransform = hitTransforms[i].gameObject;
						}else{
							if(Vector3.Distance(closestTransform.transform.position, iCollision.contacts[0].point) > Vector3.Distance(hitTransforms[i].position, iCollision.contacts[0].point)){
								closestTransform = hitTransforms[i].gameObject;
							}
						}
					}
					
					BossScript.GetBossObject().setMutilationWound(closestTransform, _woundID, UnityEngine.Random.Range(0.5f, 1f));
					#endregion 
					
					SoundManager.PlaySound(tennisRacketTearingSound, gameObject, false);
			}
		}else if(collider.name.IndexOf("tennisball", System.StringComparison.CurrentCultureIgnoreCase) >= 0) {
			GameObject psGO = (GameObject)Instantiate(tennisRacketExplodePs, iCollision.contacts[0].point, theTransform.rotation);
			psGO.transform.localScale = Vector3.one;
						
			TennisBallScript tbScript = collider.GetComponent<TennisBallScript>();
			tbScript.selfDestroy();
			Rigidbody ballrigidbody = psGO.GetComponent(typeof(Rigidbody)) as Rigidbody;
			if(ballrigidbody) ballrigidbody.AddForceAtPosition(-iCollision.contacts[0].normal * 4000, iCollision.contacts[0].point);
			SoundManager.PlaySound(tennisBallHitSound, gameObject, false);
		}else if(collider.tag == "Wall"){
			GameObject psGO = (GameObject)Instantiate(tennisRacketHitPs, iCollision.contacts[0].point, theTransform.rotation);
			psGO.transform.localScale = Vector3.one;
		}
	}
	
	private void shrinkNetCollider()
	{
		float timer = 0;
		float msScale = 200;
		
		
		while (timer <= 0.5)
		{
			msScale -= 20;
			timer += Time.deltaTime;
		}
		
		canThrowTennisBall = true;
		TennisBall.transform.localPosition = new Vector3(TennisBall.transform.localPosition.x, TennisBall.transform.localPosition.y, TennisBall.transform.localPosition.z - 0.2f);
		TennisBall.transform.localScale = new Vector3(150, 150, 150);
	
	}
}
