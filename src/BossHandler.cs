using UnityEngine;
using System.Collections.Generic;

public partial class BossHandler : MonoBehaviour 
{
	public GameObject talkBubblePrefab;
	
	public GameObject psDizzyPrefab;
	public GameObject psPukePrefab;
	public GameObject psSpawnPrefab;
	public GameObject psTearsPrefab;
	public GameObject bossBulletHolePrefab;
	public GameObject bossElectrifiedHeadPrefab;
	public GameObject bossElectrifiedBodyPrefab;
	public GameObject bossElectrifiedRightHandPrefab;
	public GameObject bossElectrifiedRightFootPrefab;
	public GameObject limbSeveredPS;
	public GameObject limbSeveredPSSmall;
	public GameObject limbSeveredPSLimb;
	
	int custLevel = BossCustomizationProfile.cCustLevelBossBase;
	
	BossScript currentBoss;
	List<BossScript> allBosses = new List<BossScript>();

	float currentHP;
	
	public delegate void SpawnBossDelegate();
	public static SpawnBossDelegate spawnBossDelegate;
	
	void Update () 
	{
	}
	
	BossCustomizationProfile nr;
	public BossCustomizationProfile bossCustomizationProfile{ private set{ nr = value;} get{ return nr;}}

	public void RememberBossHP()
	{
		if(!currentBoss)
			return;
		
		currentHP = currentBoss.hp;
	}
	
	public void MakeBossKinematic()
	{
		if(!currentBoss || currentBoss.IsNull() || currentBoss.isDead)
			return;
		
		// The coroutine receives the boss before its Rigidbody is destroyed below; Destroy only
		// takes effect at the end of the frame, so detectCollisions = false is what stops
		// collisions right away.
		StartCoroutine( DelayedKinematic(currentBoss) );
	
		//Also make it non-collidable
		currentBoss.rigidbody.detectCollisions = false;
		Destroy(currentBoss.rigidbody);
		currentBoss.collider.enabled = false;
	}
	
	public void MakeBossNotKinematic()
	{
		if(!currentBoss || currentBoss.isDead)
			return;
		
		StartCoroutine( DelayedNotKinematic(currentBoss) );
	
		//If currentBoss did not become completely interactive yet, manually enable stuff
		if(currentBoss.isDead == false && currentBoss.rigidbody == null)
		{
			// Replaces the Rigidbody that MakeBossKinematic destroyed.
			currentBoss.gameObject.AddComponent<Rigidbody>();
			
			currentBoss.enabled = true;
			
			if(currentBoss.collider == null)
				currentBoss.gameObject.AddComponent<CapsuleCollider>();
				// With no braces, only the AddComponent depends on the if; this line always runs,
				// so an existing disabled collider is enabled again.
				currentBoss.collider.enabled = true;
			
			currentBoss.rigidbody.detectCollisions = true;
		}
	}
	
	public void ReviveBoss()
	{
		if(currentBoss)
			return;
		
		if(DatabaseManager.limitedTimeMode.isActive)
			LoadBossCustomizationProfile(BossCustomizationProfile.LimitedTimeProfile);
		else
			LoadBossCustomizationProfile(null);
	
		// Throws if no handler is subscribed.
		spawnBossDelegate();
	}
	
	public void SetBossToDead()
	{
		if(!currentBoss)
			return;
	
		currentBoss.BossDie();
		// Clearing the reference lets ReviveBoss proceed and makes later calls no-ops.
		currentBoss = null;
	}
	
	public void ResetBosses(bool iIsRecoverHP)
	{
		foreach(BossScript curBoss in allBosses)
		{
			// When false, the loop changes nothing.
			if(iIsRecoverHP)
				curBoss.SetHealthBar(curBoss.hpMax, 1);
		}
	}
	
	public void MoveBossTo(BossScript iBossScript, Vector3 iPos)
	{
		if(!iBossScript)
			return;
		
		//Go ahead with moving tha boss.
		iBossScript.transform.position = iPos;
	}
	
	public void AddBoss(BossScript iBossScript)
	{
		currentBoss = iBossScript;
		// This does not add the boss to allBosses.
		currentBoss.name = "Boss";
	}
	
	public void RemoveBoss(BossScript iBossScript)
	{
		RemoveBoss(iBossScript, true);
	}
	
	public void RemoveBoss(BossScript iBossScript, bool destroyBoss)
	{
		if(allBosses.Contains(iBossScript))
			allBosses.Remove(iBossScript);
		
		// Destroys the boss even if it was not in allBosses.
		if(destroyBoss)
			iBossScript.Destroy();
	}
	
	public void RemoveAllBosses()
	{
		foreach(BossScript curBoss in allBosses)
		{
			curBoss.Destroy();
		}
		// Cleared after the loop, because changing a List while a foreach walks it throws.
		allBosses.Clear();
	}
	
	public void LoadBossCustomizationProfile(BossCustomizationProfile bossCustomizationProfile)
	{
		this.bossCustomizationProfile = bossCustomizationProfile;
	}
	
	/// <summary>
	/// Every Set method needs a loaded profile; ReviveBoss loads null outside limited-time mode.
	/// </summary>
	public void SetBossBase(BossBaseID bossBaseID)
	{
		bossCustomizationProfile.SetBossBase(bossBaseID);
	}
	
	public void SetBossShoes(ShoeID shoeID)
	{
		bossCustomizationProfile.SetShoeID(shoeID, custLevel);
	}
	
	public void SetBossClothing(ClothingID clothingID)
	{
		bossCustomizationProfile.SetClothingID(clothingID, custLevel);
	}
	
	public void SetBossBeard(BeardID beardID)
	{
		bossCustomizationProfile.SetBeardID(beardID, custLevel);
	}
	
	public void SetBossEye(EyeID eyeID)
	{
		bossCustomizationProfile.SetEyeID(eyeID, custLevel);
	}
	
	public void SetBossHair(HairID hairID)
	{
		bossCustomizationProfile.SetHairID(hairID, custLevel);
	}
	
	public void SetBossMouth(MouthID mouthID)
	{
		bossCustomizationProfile.SetMouthID(mouthID, custLevel);
	}
	
	public void SetBossNose(NoseID noseID)
	{
		bossCustomizationProfile.SetNoseID(noseID, custLevel);
	}
	
	public void SetBossHat(HatID hatID)
	{
		bossCustomizationProfile.SetHatID(hatID, custLevel);
	}
	
	public void SetBossGlasses(GlassesID glassesID)
	{
		bossCustomizationProfile.SetGlassesID(glassesID, custLevel);
	}

	public void SetBossVoice(BossVoiceID bossVoiceID)
	{
		bossCustomizationProfile.SetBossVoice(bossVoiceID, custLevel);
	}
}
