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
	
	protected WeaponCustomizationSprite[] remainsCustomiaztionSprites;
	
	bool exploded = false;
	
	protected GameObject[] allShards = null;
	
	public string CrateImageName;
	
	protected float woodenCrateExpolsionScale;
	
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
		// Small spreads one piece, Medium and Large three. Other levels spread nothing.
		switch((WeaponLevel)weaponLevelInInt)
		{
			case WeaponLevel.Small : 
				allShards = new GameObject[1]{CrateRemains};
				woodenCrateExpolsionScale = 1f;
				break;
			case WeaponLevel.Medium :
				allShards = new GameObject[3]{CrateRemains,CrateRemains1,CrateRemains2};
				woodenCrateExpolsionScale = 1.5f;
				break;
			case WeaponLevel.Large :
				allShards = new GameObject[3]{CrateRemains,CrateRemains1,CrateRemains2}; 
				woodenCrateExpolsionScale = 2f;
				break;
			default :
				allShards = new GameObject[0]{};
				break;
		}
		
		for(int i = 0; i < allShards.Length; ++i)
		{
			#region Parameter Position
			// Number is an int in 0–359 and selects one of four cases. X is 0–99 and Y = 100 − X,
			// so each offset stays within 69.9 ± 2. E.g. Number 200 and X 30 give (70.5, 71.3).
			float Number;
			Number = Random.Range(0,360);
			float X = Random.Range(0,100);
			float Y = 100 - X;
			if((Number >= 0) && (Number < 90))
			{
				TempPosition.x = (float)(69.9f + X/50);
				TempPosition.y = (float)(69.9f - Y/50);
			}
			else if((Number >= 90)&& (Number < 180))
			{
				TempPosition.x = (float)(69.9f + Y/50);
				TempPosition.y = (float)(69.9f - X/50);
			
			}
			else if((Number >= 180)&& (Number < 270))
			{
				TempPosition.x = (float)(69.9f + X/50);
				TempPosition.y = (float)(69.9f + Y/50);

			}
			else
			{
				TempPosition.x = (float)(69.9f + Y/50);
				TempPosition.y = (float)(69.9f + X/50);
			}
			#endregion
			
			// The offset is multiplied by 10 for placement, and every shard is pushed along
			// roughly the same positive diagonal.
			GameObject CreatedObject = (GameObject)Instantiate(allShards[i], ExplosionPosition + TempPosition * 10, theTransform.rotation);
	        CreatedObject.rigidbody.AddForce(TempPosition*woodenCrateRemainExplosionForce);
					
	        // Replaces the spawn rotation with the active skin's rotation.
	        CreatedObject.transform.rotation = SkinDatabase.toRotation(WeaponCustomize.getActiveWeaponSkin(weaponID).rotation);
			
			CreatedObject.layer = LayerMask.NameToLayer(LayerType.Masks);
		}
	}
	
	public virtual void InitializeRemainsCustomization(SkinID skinID, GameObject remains)
	{
	}
	
	protected override void DoExplosion(GameObject iExplosionPrefab, float iForce, float iTorque, float iRadius, float iUpwardMult, Vector3 iPosition)
	{
	}
	
	protected override void OnCollisionEnter(Collision collision)
	{
		base.OnCollisionEnter(collision);

		// Any hit other than ground or wall counts as damage, unless a falling
		// PixieDustWeaponScript sits on this object.
		if(collision.gameObject.tag != "Ground" && collision.gameObject.tag != "Wall")
		{	


			PixieDustWeaponScript pixieDustWeaponScript = GetComponent(typeof(PixieDustWeaponScript)) as PixieDustWeaponScript;
			// there's this one special case where it doesn't count as a hit when wood hits escapee with pixie dust falling.
			if(!(pixieDustWeaponScript != null && pixieDustWeaponScript.isFalling))
			{
				SendBossMeleeDamage(null, false);
			}
		}
		#region TNT_EXPLOSION_OTHER
		// TNT explodes only on striking an object tagged WoodenCrate whose x velocity is at least
		// velocityToExplode. Small explodes here, Medium at both crates, Large only at the struck
		// crate.
		if(weaponID == WeaponID.Tnt)
		{
			if(collision.gameObject.tag.CompareTo("WoodenCrate") == 0)
			{
				if(exploded == false)
				{
					if(collision.rigidbody.velocity.x >= velocityToExplode)
					{
						Transform[] explosionPSTransforms;
						switch((WeaponLevel)weaponLevelInInt){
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
						// Set before exploding, so collisions raised during the explosion cannot
						// chain again.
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
		// Cleared on init so a reused crate can explode again.
		exploded = false;
		
		GetComponent<Animation>().AddClip(GetComponent<Animation>()["emberThrow"].clip, "emberThrow");
		GetComponent<Animation>().AddClip(GetComponent<Animation>()["emberThrow30"].clip, "emberThrow30");
	}
	
	private void OnFireStart(){
	}
	
	public override void DestroyWeapon ()
	{
	
		
		// The isDestroied guard plays the explosion sound once per destruction; an Audio component
		// is added if missing.
		if(isDestroied == false)
		{
			base.DestroyWeapon();
			
			Audio tntSound = this.gameObject.GetComponent(typeof(Audio)) as Audio;
			if(tntSound == null){
				tntSound = this.gameObject.gameObject.AddComponent(typeof(Audio)) as Audio;
			}
            SoounProfile soounProfile = SoounProfile.LoadSoundProfileFromResource(LayerMask.LayerToName(LayerMask.NameToLayer(GameManager.LayerFantasyParticles)));
			tntSound.playOneShot(soounProfile.clips[(int)AnimationType.EXPLODE],false,soounProfile.loop);
		}
	}
}
