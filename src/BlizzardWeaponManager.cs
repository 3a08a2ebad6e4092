using UnityEngine;

/// <summary>
/// Holds the blizzard and flying-object settings and registers BossDeathHandler with WeaponManager
/// for the component's lifetime.
/// </summary>
public class BlizzardWeaponManager : MonoBehaviour {
	
	public ParticleSystem BlizzardPS;
	public float BlizzardIntensity;
	public GameObject[] FlyingObjectPrefabs;
	public int MaxAmountPerPrefab;
	public float CreateFlyingObjectChance;
	protected void Start () {
		WeaponManager.BossDeathDelegate += BossDeathHandler;
	}
	
	// Update is called once per frame
	protected void Update () {
	}
	
	private float BLIZZARD_ON_TIME;
	private float blizzardOnTimer;
	private bool blizzardOn;
	protected void BossDeathHandler(bool iIsDramaticKill, WeaponID iWeaponID, BodyPart iBodyPart, bool iHadCrown)
	{

	}
	
	/// <summary>
	/// The static delegate would otherwise keep calling this component after it is destroyed.
	/// </summary>
	protected void OnDestroy()
	{
		WeaponManager.BossDeathDelegate -= BossDeathHandler;
	}
}
