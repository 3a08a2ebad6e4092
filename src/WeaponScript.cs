using UnityEngine;
using System.Collections;

/// <summary>
/// Base of every weapon in play: a weapon object that its manager creates and launches. It flies
/// by its rigidbody, hurts the boss through SendBossDamage (the boss takes the HP, the wound and, on
/// a kill, pays the player), leaves its hit effect and is destroyed when done.
/// </summary>
public class WeaponScript : MonoBehaviour
{
	public WeaponID weaponID;
	public int weaponLevel;
	/// <summary>
	/// HP the boss loses by one hit of this weapon, one entry per weapon level.
	/// </summary>
	public float[] damage = { 10 };
	public WoundID woundID;
	public GameObject hitEffectPrefab;

	/// <summary>
	/// Told when the weapon is destroyed; its manager counts its weapons by it.
	/// </summary>
	public System.Action<WeaponScript> destroyedDelegate;

	protected BossScript boss;
	protected Transform theTransform;
	protected Rigidbody thePhysics;
	protected Vector3 velocity;
	protected Vector3 startPosition;
	protected Vector3 destinationPoint;
	protected float startTime;
	protected float weaponFlyTime;
	protected float startingZPos;
	protected int impactCount;
	protected bool hasCollided;
	protected bool weaponIsBroke;
	protected bool isDestroied;
	protected bool isWeaponDestroying;
	protected bool fadingOut;
	public bool isRotatable;
	public bool isDraggable;
	public bool isDisabled;

	protected virtual void Awake()
	{
		theTransform = transform;
		thePhysics = rigidbody;
		boss = BossScript.GetBossObject();
	}

	protected virtual void Start()
	{
		startTime = Time.time;
		startPosition = theTransform.position;
		startingZPos = startPosition.z;
	}

	protected virtual void Update()
	{
	}

	protected virtual void FixedUpdate()
	{
	}

	protected virtual void OnDestroy()
	{
		isDestroied = true;
		if ( destroyedDelegate != null )
			destroyedDelegate(this);
	}

	/// <summary>
	/// A weapon without a script of its own hurts the boss part it first hits.
	/// </summary>
	protected virtual void OnCollisionEnter(Collision iCollision)
	{
		if ( hasCollided || !BossScript.IsCollideWithBoss(iCollision.collider) )
			return;
		hasCollided = true;
		WeaponInteraction(iCollision.collider, true);
		SetEffect(iCollision.contacts[0].point, iCollision.contacts[0].normal);
	}

	/// <summary>
	/// Places the new weapon at its start and gives it the weapon's level.
	/// </summary>
	public virtual void InitWeaponScript(Vector3 iWeaponPosition, int iWeaponLevel)
	{
		transform.position = iWeaponPosition;
		startPosition = iWeaponPosition;
		weaponLevel = iWeaponLevel;
	}

	protected virtual void SetAlternateImage()
	{
	}

	public virtual void DoExplosion(Vector3 iPosition)
	{
	}

	/// <summary>
	/// Shows the explosion and throws every body within the radius away from it; a boss part in it
	/// is hurt.
	/// </summary>
	protected virtual void DoExplosion(GameObject iExplosionPrefab, float iForce, float iTorque, float iRadius, float iUpwardMult, Vector3 iPosition)
	{
		if ( iExplosionPrefab != null )
			WeaponManagerHandler.RegisterMiscGO((GameObject)Instantiate(iExplosionPrefab, iPosition, Quaternion.identity));
		bool bossHurt = false;
		foreach ( Collider nearCollider in Physics.OverlapSphere(iPosition, iRadius) )
		{
			Rigidbody body = nearCollider.attachedRigidbody;
			if ( body != null && body != thePhysics )
			{
				body.AddExplosionForce(iForce, iPosition, iRadius, iUpwardMult, ForceMode.Impulse);
				body.AddTorque(Random.onUnitSphere * iTorque, ForceMode.Impulse);
			}
			if ( !bossHurt && BossScript.IsCollideWithBoss(nearCollider) )
			{
				bossHurt = true;
				SendBossDamage(nearCollider.GetComponent<BodyPart>());
			}
		}
	}

	/// <summary>
	/// The boss loses this weapon's damage on that part and shows its wound.
	/// </summary>
	protected virtual void SendBossDamage(BodyPart iBodyPart)
	{
		boss = BossScript.GetBossObject();
		if ( boss == null || iBodyPart == null )
			return;
		boss.DamageBoss(damage[Mathf.Min(weaponLevel, damage.Length - 1)], iBodyPart, weaponID, woundID);
	}

	public void SendBossDamage(Collider iCollider)
	{
		if ( BossScript.IsCollideWithBoss(iCollider) )
			SendBossDamage(iCollider.GetComponent<BodyPart>());
	}

	/// <summary>
	/// A swung or biting weapon's contact hurts the boss part it touches, whether or not the finger
	/// swung it (iIsCompleteHit).
	/// </summary>
	public void SendBossMeleeDamage(Collision iCollision, bool iIsCompleteHit)
	{
		if ( iCollision != null )
			WeaponInteraction(iCollision.collider, true);
	}

	/// <summary>
	/// Whether the object hangs on the boss without being one of its body parts: its own body
	/// collider, or a weapon or remains stuck on it.
	/// </summary>
	public bool IsChildOfBoss(GameObject iGO)
	{
		boss = BossScript.GetBossObject();
		return boss != null && iGO.GetComponent<BodyPart>() == null && iGO.transform.IsChildOf(boss.transform);
	}

	/// <summary>
	/// A hit on something: counts the impact and, on a boss part with a complete hit, hurts it.
	/// </summary>
	public void WeaponInteraction(Collider iCollider, bool iIsCompleteHit)
	{
		impactCount++;
		if ( iIsCompleteHit )
			SendBossDamage(iCollider);
	}

	/// <summary>
	/// The hit effect at the point of contact, facing away from the surface.
	/// </summary>
	public void SetEffect(Vector3 iPoint, Vector3 iNormal)
	{
		if ( hitEffectPrefab != null )
			WeaponManagerHandler.RegisterMiscGO((GameObject)Instantiate(hitEffectPrefab, iPoint, Quaternion.FromToRotation(Vector3.up, iNormal)));
	}

	/// <summary>
	/// One of the remains, at the point moved by up to iRandomPos and sized by up to iRandomScale,
	/// stuck on the object hit.
	/// </summary>
	protected GameObject PlaceRemains(GameObject[] iRemains, Vector3 iPos, GameObject iObjectToAttach, float iRandomScale, float iRandomPos)
	{
		if ( iRemains == null || iRemains.Length == 0 )
			return null;
		GameObject remainsPrefab = iRemains[Random.Range(0, iRemains.Length)];
		Vector3 position = iPos + new Vector3(Random.Range(-iRandomPos, iRandomPos), Random.Range(-iRandomPos, iRandomPos), 0);
		GameObject remains = (GameObject)Instantiate(remainsPrefab, position, remainsPrefab.transform.rotation);
		remains.transform.localScale = remainsPrefab.transform.localScale * Random.Range(1 - iRandomScale, 1 + iRandomScale);
		remains.transform.parent = iObjectToAttach.transform;
		WeaponManagerHandler.RegisterMiscGO(remains);
		return remains;
	}

	public void SetVelocity(Vector3 iVelocity)
	{
		velocity = iVelocity;
		if ( thePhysics != null )
			thePhysics.velocity = iVelocity;
	}

	/// <summary>
	/// Sends the weapon off again with that velocity, as if just thrown.
	/// </summary>
	public void Launch(Vector3 iVelocity, bool iTapToAutoAim)
	{
		startTime = Time.time;
		hasCollided = false;
		SetVelocity(iVelocity);
	}

	/// <summary>
	/// Sticks the weapon to what it hit: a fixed joint to that body, and it moves with it from now on.
	/// </summary>
	public void Attach(Collision iCollision)
	{
		FixedJoint joint = gameObject.AddComponent<FixedJoint>();
		joint.connectedBody = iCollision.rigidbody;
		SetVelocity(Vector3.zero);
		if ( thePhysics != null )
			thePhysics.isKinematic = true;
		transform.parent = iCollision.transform;
	}

	public virtual void DestroyWeapon()
	{
		isWeaponDestroying = true;
		Destroy(gameObject);
	}

	/// <summary>
	/// Plays the clip from the weapon and waits until it is over.
	/// </summary>
	protected IEnumerator TransformAudioSourceIntoAudioClipCoroutine(AudioClip iClip)
	{
		SoundManager.PlaySound(iClip, gameObject, false);
		yield return new WaitForSeconds(iClip != null ? iClip.length : 0);
	}
}
