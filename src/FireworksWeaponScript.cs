using UnityEngine;

public class FireworksWeaponScript : WeaponScript
{
	public GameObject[] fireworksPrefab;
	public int upgradedPrefabGate;
	public FireworksExploded fireworksExploded;
	public float explosionForce = 5;
	public float explosionTorque = 1;
	public float explosionRadius = 1;
	public float explosionUpwardMult = 0.5f;
	
	/// <summary>
	/// Static, so every fireworks instance shares one layer value.
	/// </summary>
	private static int LAYER_ONLYCOLLIDEBOSSWALL = 0;
	
	/// <summary>
	/// The callback receives the name of the firework that exploded.
	/// </summary>
	public delegate void FireworksExploded(string name);

	protected override void Start()
	{
		LAYER_ONLYCOLLIDEBOSSWALL = GHConst.LAYER_ONLY_COLLIDE_BOSS_WALL;
		base.Start();
		SetCollideWall();
	}
	
	public override void InitWeaponScript(Vector3 iWeaponPosition, int iWeaponLevel)
	{
		base.InitWeaponScript(iWeaponPosition, iWeaponLevel);
	}
	
	/// <summary>
	/// The rocket bursts on the first boss part or wall it meets: from the level of upgradedPrefabGate
	/// on, into the upgraded firework.
	/// </summary>
	protected override void OnCollisionEnter(Collision iCollision)
	{
		if ( hasCollided || !(BossScript.IsCollideWithBoss(iCollision.collider) || iCollision.collider.CompareTag(GHConst.TAG_WALL)) )
			return;
		hasCollided = true;
		GameObject firework = fireworksPrefab[Mathf.Min(weaponLevel >= upgradedPrefabGate ? 1 : 0, fireworksPrefab.Length - 1)];
		DoExplosion(firework, explosionForce, explosionTorque, explosionRadius, explosionUpwardMult, iCollision.contacts[0].point);
	}
	
	/// <summary>
	/// A rocket meets only the boss and the walls.
	/// </summary>
	private void SetCollideWall()
	{
		gameObject.layer = LAYER_ONLYCOLLIDEBOSSWALL;
	}
	
	/// <summary>
	/// The burst hurts and throws what is near, tells which firework it was, and the rocket is gone.
	/// </summary>
	protected override void DoExplosion(GameObject iExplosionPrefab, float iForce, float iTorque, float iRadius, float iUpwardMult, Vector3 iPosition)
	{
		base.DoExplosion(iExplosionPrefab, iForce, iTorque, iRadius, iUpwardMult, iPosition);
		if ( fireworksExploded != null )
			fireworksExploded(iExplosionPrefab.name);
		DestroyWeapon();
	}
}
