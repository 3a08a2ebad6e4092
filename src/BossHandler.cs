/*
 * Keeps one boss in play at a time and manages its physics and looks. Awake registers the handler
 * as the static instance and hooks SpawnBoss to a static delegate. Start then calls ReviveBoss,
 * which loads the selected profile, destroys any listed bosses and fires that delegate to build a
 * new boss from the prefab. While the main menu is open, the boss's HP is saved and the boss is
 * frozen: its root Rigidbody is destroyed and its collider disabled at once, and a coroutine makes
 * child bodies kinematic a frame later. Closing the menu reverses this, rebuilding the Rigidbody
 * from the prefab's settings.
 */
using UnityEngine;
using System.Collections;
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
	public GameObject bossPrefab;
	public Vector3 bossSpawnPosition;
	
	public static BossHandler instance { get; private set; }
	
	BossScript currentBoss;
	/// <summary>
	/// Holds every boss passed to AddBoss until RemoveBoss or RemoveAllBosses drops it, while
	/// currentBoss points only at the most recently added one.
	/// </summary>
	List<BossScript> allBosses = new List<BossScript>();

	float currentHP;
	
	public delegate void SpawnBossDelegate();
	/// <summary>
	/// Invoking this with no subscriber throws, so ReviveBoss relies on Awake having subscribed
	/// first.
	/// </summary>
	public static SpawnBossDelegate spawnBossDelegate;
	
	void Awake()
	{
		instance = this;
		spawnBossDelegate += SpawnBoss;
		HUD.mainMenuStateChangedDelegate += MainMenuStateChangedHandler;
	}
	
	void Start()
	{
		ReviveBoss();
	}
	
	void Update () 
	{
	}
	
	void OnDestroy()
	{
		// Unsubscribing matters because the delegates are static and outlive this component.
		spawnBossDelegate -= SpawnBoss;
		HUD.mainMenuStateChangedDelegate -= MainMenuStateChangedHandler;
	}
	
	/// <summary>
	/// The boss hangs still while the main menu is open and comes back to life after.
	/// </summary>
	private void MainMenuStateChangedHandler(bool iIsMenuOpen)
	{
		if ( iIsMenuOpen )
		{
			// HP is captured before the freeze starts, while the boss is still fully live.
			RememberBossHP();
			MakeBossKinematic();
		}
		else
			MakeBossNotKinematic();
	}
	
	/// <summary>
	/// Makes the boss from its prefab, registers it and dresses it from the loaded profile.
	/// </summary>
	private void SpawnBoss()
	{
		GameObject bossGO = (GameObject)Instantiate(bossPrefab, bossSpawnPosition, Quaternion.identity);
		BossScript boss = bossGO.GetComponent<BossScript>();
		AddBoss(boss);
		// The profile must already be set, which ReviveBoss does just before spawning.
		boss.LoadCustomization(bossCustomizationProfile);
		boss.talkBubble = ((GameObject)Instantiate(talkBubblePrefab)).GetComponent<BubbleScript>();
		// The bubble is a separate object that is told which head transform to follow.
		boss.talkBubble.SetBossTransform(boss.HeadObject.transform);
	}
	
	IEnumerator DelayedKinematic(BossScript iBoss)
	{
		// After waiting one frame, the boss may have been destroyed or killed, so it is checked
		// again before being touched.
		yield return null;
		if ( !iBoss || iBoss.isDead )
			yield break;
		iBoss.enabled = false;
		foreach ( Rigidbody body in iBoss.GetComponentsInChildren<Rigidbody>() )
		{
			body.isKinematic = true;
			body.velocity = Vector3.zero;
		}
	}
	
	IEnumerator DelayedNotKinematic(BossScript iBoss)
	{
		yield return null;
		if ( !iBoss || iBoss.isDead )
			yield break;
		// The root Rigidbody is missing if MakeBossKinematic destroyed it and MakeBossNotKinematic
		// has not yet re-added it.
		if ( iBoss.rigidbody == null )
			AddPrefabRigidbody(iBoss);
		iBoss.collider.enabled = true;
		iBoss.rigidbody.detectCollisions = true;
		iBoss.enabled = true;
		foreach ( Rigidbody body in iBoss.GetComponentsInChildren<Rigidbody>() )
			body.isKinematic = false;
	}
	
	/// <summary>
	/// Replaces the Rigidbody that MakeBossKinematic destroyed with one set as the Boss prefab's.
	/// </summary>
	private void AddPrefabRigidbody(BossScript iBoss)
	{
		Rigidbody body = iBoss.gameObject.AddComponent<Rigidbody>();
		// Only gravity, mass, drag and constraints are copied from the prefab's root body;
		// everything else keeps Rigidbody defaults.
		body.useGravity = bossPrefab.rigidbody.useGravity;
		body.mass = bossPrefab.rigidbody.mass;
		body.drag = bossPrefab.rigidbody.drag;
		body.constraints = bossPrefab.rigidbody.constraints;
	}
	
	BossCustomizationProfile mBossCustomizationProfile;
	public BossCustomizationProfile bossCustomizationProfile{ private set{ mBossCustomizationProfile = value;} get{ return mBossCustomizationProfile;}}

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
		
		// The root's collisions and body are shut off right away, while the coroutine freezes
		// child bodies on the next frame.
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
			AddPrefabRigidbody(currentBoss);
			
			currentBoss.enabled = true;
			
			if(currentBoss.collider == null)
				currentBoss.gameObject.AddComponent<CapsuleCollider>();
				currentBoss.collider.enabled = true;
			
			currentBoss.rigidbody.detectCollisions = true;
		}
	}
	
	public void ReviveBoss()
	{
		// A boss is spawned only when none is current, for example after SetBossToDead cleared it.
		if(currentBoss)
			return;
		
		LoadBossCustomizationProfile(GameModel.instance.bossModel.currentSelectedBoss);
	
		// Clearing first leaves the freshly spawned boss as the only entry in allBosses.
		RemoveAllBosses();
		spawnBossDelegate();
		GameModel.instance.objectiveModel.AddToBossWakeUpObjectives();
	}
	
	public void SetBossToDead()
	{
		if(!currentBoss)
			return;
	
		currentBoss.BossDie();
		// Clearing the reference is what lets a later ReviveBoss spawn a new boss.
		currentBoss = null;
	}
	
	public void ResetBosses(bool iIsRecoverHP)
	{
		foreach(BossScript curBoss in allBosses)
		{
			// With false, the loop changes nothing; with true, each boss's bar is reset to hpMax
			// and 1.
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
		allBosses.Add(iBossScript);
		currentBoss.name = "Boss";
	}
	
	public void RemoveBoss(BossScript iBossScript)
	{
		RemoveBoss(iBossScript, true);
	}
	
	public void RemoveBoss(BossScript iBossScript, bool destroyBoss)
	{
		// With destroyBoss false, the boss only leaves the list and stays in the scene.
		if(allBosses.Contains(iBossScript))
			allBosses.Remove(iBossScript);
		
		if(destroyBoss)
			Destroy(iBossScript.gameObject);
	}
	
	public void RemoveAllBosses()
	{
		foreach(BossScript curBoss in allBosses)
		{
			// currentBoss is not reset here, but Unity's truth test treats it as missing once the
			// destruction completes.
			Destroy(curBoss.gameObject);
		}
		allBosses.Clear();
	}
	
	public void LoadBossCustomizationProfile(BossCustomizationProfile bossCustomizationProfile)
	{
		this.bossCustomizationProfile = bossCustomizationProfile;
	}
	
	public void SetBossBase(BossBaseID bossBaseID)
	{
		// These setters change the stored profile in place, and SpawnBoss passes that profile to
		// the next boss it builds.
		bossCustomizationProfile.UpdateBossBase(bossBaseID);
	}
	
	public void SetBossShoes(ShoeID shoeID)
	{
		bossCustomizationProfile.UpdateShoes(shoeID);
	}
	
	public void SetBossClothing(ClothingID clothingID)
	{
		bossCustomizationProfile.UpdateClothing(clothingID);
	}
	
	public void SetBossBeard(BeardID beardID)
	{
		bossCustomizationProfile.UpdateBeard(beardID);
	}
	
	public void SetBossEye(EyeID eyeID)
	{
		bossCustomizationProfile.UpdateEye(eyeID);
	}
	
	public void SetBossHair(HairID hairID)
	{
		bossCustomizationProfile.UpdateHair(hairID);
	}
	
	public void SetBossMouth(MouthID mouthID)
	{
		bossCustomizationProfile.UpdateMouth(mouthID);
	}
	
	public void SetBossNose(NoseID noseID)
	{
		bossCustomizationProfile.UpdateNose(noseID);
	}
	
	public void SetBossHat(HatID hatID)
	{
		bossCustomizationProfile.UpdateHat(hatID);
	}
	
	public void SetBossGlasses(GlassesID glassesID)
	{
		bossCustomizationProfile.UpdateGlasses(glassesID);
	}

	public void SetBossVoice(BossVoiceID bossVoiceID)
	{
		bossCustomizationProfile.UpdateVoice(bossVoiceID);
	}
}
