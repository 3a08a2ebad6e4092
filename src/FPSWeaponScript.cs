using UnityEngine;
using System.Collections;

public class FPSWeaponScript : WeaponScript
{
	public bool mirrorScale;
	public float flyDuration;
	public float initialScale;
	public float finalScale;
	protected GameObject objectToAttack;
	public GameObject remainsOnHitPrefab;
	protected GameObject currentRemain;
	public bool attachRemain;
	public bool destroyThisOnHit;

	/// <summary>
	/// Neither override calls base, so the base initialisation and Start are replaced: the shot
	/// starts at its initial size (mirrored when asked) and flies by itself, not by physics.
	/// </summary>
	public override void InitWeaponScript(Vector3 iWeaponPosition, int iWeaponLevel)
	{
		transform.position = iWeaponPosition;
		startPosition = iWeaponPosition;
		weaponLevel = iWeaponLevel;
		transform.localScale = new Vector3(mirrorScale ? -initialScale : initialScale, initialScale, initialScale);
	}
	
	protected override void Start()
	{
		if ( thePhysics != null )
			thePhysics.isKinematic = true;
	}
	
	/// <summary>
	/// Flies at the object in flyDuration, growing from its initial to its final size, and hits it.
	/// </summary>
	public virtual void AttackOnObject(GameObject iAttackObject)
	{
		objectToAttack = iAttackObject;
		StartCoroutine(FlyToObject());
	}
	
	private IEnumerator FlyToObject()
	{
		for ( float t = 0; t < flyDuration; t += Time.deltaTime )
		{
			float part = t / flyDuration;
			transform.position = Vector3.Lerp(startPosition, objectToAttack.transform.position, part);
			float scale = Mathf.Lerp(initialScale, finalScale, part);
			transform.localScale = new Vector3(mirrorScale ? -scale : scale, scale, scale);
			yield return null;
		}
		AttackObject(objectToAttack);
	}
	
	/// <summary>
	/// The hit: a boss part is hurt, the remains are left there (stuck to it when they attach), and
	/// the shot may be gone.
	/// </summary>
	protected virtual void AttackObject(GameObject iAttachToObject)
	{
		if ( iAttachToObject == null )
			return;
		if ( iAttachToObject.collider != null )
			WeaponInteraction(iAttachToObject.collider, true);
		if ( remainsOnHitPrefab != null )
		{
			currentRemain = (GameObject)Instantiate(remainsOnHitPrefab, iAttachToObject.transform.position, Quaternion.identity);
			if ( attachRemain )
				currentRemain.transform.parent = iAttachToObject.transform;
			WeaponManagerHandler.RegisterMiscGO(currentRemain);
		}
		if ( destroyThisOnHit )
			DestroyWeapon();
	}
}
