/*
 * A crate weapon that damages the boss on any hit other than ground or wall. The TNT variant
 * explodes when struck by another crate moving fast enough. An explosion first spreads wooden
 * remains sized by level, then runs the base blast with its radius scaled by that level, then
 * destroys the crate with its sound.
 */
using UnityEngine;

public class WoodenCrateWeaponScript : WeaponScript 
{
	public WeaponID weaponNeeded;
	public int numOfShards;
	public GameObject[] explosionPS;
	public float velocityToExplode;
	public bool showPSOnWall;
	
	public AudioClip ExpSound;
	public GameObject backSp;
	public GameObject backSp1;
	
	protected bool isTnt;
	
	public float woodenCrateRemainExplosionForce;
	
	public GameObject CrateRemains;
	public GameObject CrateRemains1;
	public GameObject CrateRemains2;
	
	protected WeaponCustomizationSprite[] remainsCustomizationSprites;
	
	bool exploded = false;
	
	protected GameObject[] allShards = null;
	
	public string CrateImageName;
	
	protected float woodenCrateExplosionScale;
	
	/// <summary>
	/// How far a TNT blast reaches at the smallest level.
	/// </summary>
	public float explosionRadius = 1.5f;
	
	protected override void Start ()
	{	
		base.Start();	
		
		if(weaponID == WeaponID.Tnt)
		{
			isTnt = true;
		}
	}
	
	public void WoodRemainsSpread(Vector3 ExplosionPosition)
	{
		Vector3 TempPosition = new Vector3(0f,0f,0f);
		allShards = null;
		// Small spawns one shard with scale 1. Medium spawns three with scale 1.5, and Large three
		// with scale 2. Any other level spawns none and leaves woodenCrateExplosionScale at the
		// value it already held.
		switch((WeaponLevel)weaponLevel)
		{
			case WeaponLevel.Small : 
				allShards = new GameObject[1]{CrateRemains};
				woodenCrateExplosionScale = 1f;
				break;
			case WeaponLevel.Medium :
				allShards = new GameObject[3]{CrateRemains,CrateRemains1,CrateRemains2};
				woodenCrateExplosionScale = 1.5f;
				break;
			case WeaponLevel.Large :
				allShards = new GameObject[3]{CrateRemains,CrateRemains1,CrateRemains2}; 
				woodenCrateExplosionScale = 2f;
				break;
			default :
				allShards = new GameObject[0]{};
				break;
		}
		
		for(int i = 0; i < allShards.Length; ++i)
		{
			#region Parameter Position
			float Number;
			// The integer Range calls give Number 0 to 359 and X 0 to 99, and Y is 100 - X. Each
			// quadrant shifts the base point (69.9, 69.9) by up to 2 units. For example, Number 45
			// and X 30 give Y 70, which gives (70.5, 68.5).
			Number = Random.Range(0,360);
			float X = Random.Range(0,100);
			float Y = 100 - X;
			if((Number >= 0) && (Number < 90))
			{
				TempPosition.x = 69.9f + X/50;
				TempPosition.y = 69.9f - Y/50;
			}
			else if((Number >= 90)&& (Number < 180))
			{
				TempPosition.x = 69.9f + Y/50;
				TempPosition.y = 69.9f - X/50;
			
			}
			else if((Number >= 180)&& (Number < 270))
			{
				TempPosition.x = 69.9f + X/50;
				TempPosition.y = 69.9f + Y/50;

			}
			else
			{
				TempPosition.x = 69.9f + Y/50;
				TempPosition.y = 69.9f + X/50;
			}
			#endregion
			
			// The shard is placed at ExplosionPosition plus ten times the offset, so (70.5, 68.5)
			// places it at ExplosionPosition + (705, 685). The offset, scaled by the remain force,
			// is also the push.
			GameObject CreatedObject = (GameObject)Instantiate(allShards[i], ExplosionPosition + TempPosition * 10, theTransform.rotation);
	        CreatedObject.rigidbody.AddForce(TempPosition*woodenCrateRemainExplosionForce);
					
	        // The shard takes the z rotation of the crate's skin and the skin itself, and its
	        // layer is set to the one named for colliding only with walls.
	        CreatedObject.transform.rotation = Quaternion.Euler(0, 0, GameModel.instance.skinModel.allSkinInfo[GameModel.instance.weaponModel.allWeaponInfo[weaponID].skinID].rotation);
			
			CreatedObject.layer = GHConst.LAYER_ONLY_COLLIDE_WALL;
			InitializeRemainsCustomization(GameModel.instance.weaponModel.allWeaponInfo[weaponID].skinID, CreatedObject);
		}
	}
	
	/// <summary>
	/// The remains wear the crate's skin.
	/// </summary>
	public virtual void InitializeRemainsCustomization(SkinID skinID, GameObject remains)
	{
		remainsCustomizationSprites = remains.GetComponentsInChildren<WeaponCustomizationSprite>(true);
		foreach(WeaponCustomizationSprite sprite in remainsCustomizationSprites)
			sprite.SetSkin(skinID);
	}
	
	/// <summary>
	/// A TNT blast: the wood flies apart, the blast of the level's size throws what is near and hurts
	/// the boss part in it, and the crate is gone with its sound.
	/// </summary>
	protected override void DoExplosion(GameObject iExplosionPrefab, float iForce, float iTorque, float iRadius, float iUpwardMult, Vector3 iPosition)
	{
		// WoodRemainsSpread sets woodenCrateExplosionScale, and the base call on the next line
		// uses it. Swapping these two lines would apply the previous scale.
		WoodRemainsSpread(iPosition);
		base.DoExplosion(iExplosionPrefab, iForce, iTorque, iRadius * woodenCrateExplosionScale, iUpwardMult, iPosition);
		DestroyWeapon();
	}
	
	public override void DoExplosion(Vector3 iPosition)
	{
		// The prefab index is clamped to the last entry. For example, level 5 with three prefabs
		// uses index 2. Torque and upward push are zero.
		DoExplosion(explosionPS[Mathf.Min(weaponLevel, explosionPS.Length - 1)], woodenCrateRemainExplosionForce, 0, explosionRadius, 0, iPosition);
	}
	
	protected override void OnCollisionEnter(Collision collision)
	{
		base.OnCollisionEnter(collision);

		// Any hit other than ground or wall counts as damage.
		if(collision.gameObject.tag != "Ground" && collision.gameObject.tag != "Wall")
		{	
			SendBossMeleeDamage(null, false);
		}
		#region TNT_EXPLOSION_OTHER
		if(weaponID == WeaponID.Tnt)
		{
			if(collision.gameObject.tag.CompareTo("WoodenCrate") == 0)
			{
				if(exploded == false)
				{
					// Only the other crate's x velocity is compared, so a crate moving toward
					// negative x only qualifies if velocityToExplode allows it. The other crate
					// needs a Rigidbody.
					if(collision.rigidbody.velocity.x >= velocityToExplode)
					{
						Transform[] explosionPSTransforms;
						// Small explodes at this crate and Large at the other crate. Medium
						// explodes at both, running the full explosion twice. exploded is set
						// first, so collisions that follow cannot start another round.
						switch((WeaponLevel)weaponLevel){
							case WeaponLevel.Small:
								explosionPSTransforms = new Transform[1] {theTransform};
								break;
							case WeaponLevel.Medium:
								explosionPSTransforms = new Transform[2] {theTransform, collision.transform};
								break;
							case WeaponLevel.Large:
								explosionPSTransforms = new Transform[1] {collision.transform};
								break;
							default:
								explosionPSTransforms = new Transform[1]{theTransform};
								break;
						}
						exploded = true;
						for(int i = 0; i < explosionPSTransforms.Length; ++i)
							DoExplosion(explosionPSTransforms[i].position);
					}
				}
			}
		}
		#endregion TNT_EXPLOSION_OTHER
	}
	
	public override void InitWeaponScript (Vector3 iWeaponPosition, int iWeaponLevel)
	{
		base.InitWeaponScript (iWeaponPosition,iWeaponLevel);
		// Clearing exploded lets a crate that is set up again explode again.
		exploded = false;
		
		// Requires an Animation component that already holds clips named emberThrow and
		// emberThrow30.
		GetComponent<Animation>().AddClip(GetComponent<Animation>()["emberThrow"].clip, "emberThrow");
		GetComponent<Animation>().AddClip(GetComponent<Animation>()["emberThrow30"].clip, "emberThrow30");
	}
	
	private void OnFireStart(){
	}
	
	public override void DestroyWeapon ()
	{
	
		
		// The isDestroied guard plays the explosion sound once per destruction.
		if(isDestroied == false)
		{
			base.DestroyWeapon();
			
			SoundManager.PlaySound(ExpSound, gameObject, false);
		}
	}
}
