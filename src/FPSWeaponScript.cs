using UnityEngine;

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
	/// Neither override calls base, so the base initialisation and Start are replaced.
	/// </summary>
	public override void InitWeaponScript(Vector3 iWeaponPosition, int iWeaponLevel)
	{
	}
	
	protected override void Start()
	{
	}
	
	public virtual void AttackOnObject(GameObject iAttackObject)
	{
	}
	
	protected virtual void AttackObject(GameObject iAttachToObject)
	{
	}
}
