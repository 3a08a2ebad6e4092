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
	
	/// <summary>
	/// While the blizzard blows, each frame may blow in one of the flying objects, at most
	/// MaxAmountPerPrefab of each; it stops after BLIZZARD_ON_TIME.
	/// </summary>
	protected void Update () {
		if ( !blizzardOn )
			return;
		blizzardOnTimer += Time.deltaTime;
		if ( blizzardOnTimer >= BLIZZARD_ON_TIME )
		{
			blizzardOn = false;
			BlizzardPS.Stop();
			return;
		}
		if ( FlyingObjectPrefabs.Length == 0 || Random.value >= CreateFlyingObjectChance )
			return;
		int index = Random.Range(0, FlyingObjectPrefabs.Length);
		if ( flyingObjectCounts[index] >= MaxAmountPerPrefab )
			return;
		flyingObjectCounts[index]++;
		WeaponManagerHandler.RegisterMiscGO((GameObject)Instantiate(FlyingObjectPrefabs[index]));
	}
	
	private float BLIZZARD_ON_TIME = 5f;
	private float blizzardOnTimer;
	private bool blizzardOn;
	private int[] flyingObjectCounts;
	/// <summary>
	/// A kill starts the blizzard at its intensity, with no flying objects yet.
	/// </summary>
	protected void BossDeathHandler(bool iIsDramaticKill, WeaponID iWeaponID, BodyPart iBodyPart, bool iHadCrown)
	{
		blizzardOn = true;
		blizzardOnTimer = 0;
		flyingObjectCounts = new int[FlyingObjectPrefabs.Length];
		BlizzardPS.emissionRate = BlizzardIntensity;
		BlizzardPS.Play();
	}
	
	/// <summary>
	/// The static delegate would otherwise keep calling this component after it is destroyed.
	/// </summary>
	protected void OnDestroy()
	{
		WeaponManager.BossDeathDelegate -= BossDeathHandler;
	}
}
