using UnityEngine;

public class FireworksWeaponScript : WeaponScript
{
	public GameObject[] fireworksPrefab;
	public int upgradedPrefabGate;
	public FireworksExploded fireworksExploded;
	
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
	}
	
	public override void InitWeaponScript(Vector3 iWeaponPosition, int iWeaponLevel)
	{
	}
	
	protected override void OnCollisionEnter(Collision iCollision)
	{
	}
	
	private void SetCollideWall()
	{
	}
	
	protected override void DoExplosion(GameObject iExplosionPrefab, float iForce, float iTorque, float iRadius, float iUpwardMult, Vector3 iPosition)
	{
	}
}
