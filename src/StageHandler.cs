/*
 * Chooses and loads stages. SelectStage first resets the current stage's items. It spawns a stage
 * only when a real stage is asked for and none is current; otherwise it sets the level builder's
 * force-load flag. SpawnStage marks stage objects as not loaded, records the stage id, and takes
 * the last stage under this object as the current stage. Loading from an asset bundle creates the
 * prefab under the level root before selecting the stage.
 */
using UnityEngine;

public partial class StageHandler : MonoBehaviour
{	
	public delegate void StageChangedDelegate(StageID iStageID);
	public static StageChangedDelegate stageChangedDelegate;
	
	private StageScript currentStage;
	
	public static StageHandler instance { get; private set; }
	/// <summary>
	/// The stage whose prefab was loaded last; NONE once the loading is over, so that the next
	/// selection loads again.
	/// </summary>
	public static StageID currentStageID = StageID.NONE;
	public static bool hasLoadedStageObjects;
	public static bool levelForceLoad;
	
	private void Awake()
	{
		instance = this;
		currentStageID = StageID.NONE;
		WeaponManager.BossDeathDelegate += DropItemsHandler;
	}
	
	private void OnDestroy()
	{
		WeaponManager.BossDeathDelegate -= DropItemsHandler;
	}
	
	/// <summary>
	/// A killed boss leaves on the stage at its feet the coins and diamonds on the ground that the
	/// server sets, and a chest of a weapon part by the parts' drop chances.
	/// </summary>
	private void DropItemsHandler(bool iIsDramaticKill, WeaponID iWeaponID, BodyPart iBodyPart, bool iHadCrown)
	{
		if (currentStage == null)
			return;
		BossScript boss = BossScript.GetBossObject();
		Vector3 position = boss != null ? boss.transform.position : currentStage.transform.position;
		ServerVars serverVars = GameModel.instance.serverVars;
		DropItem("Coins", serverVars.defaultCoinsOnGround, position + Vector3.left * DROP_SPACING);
		DropItem("Diamonds", serverVars.defaultDiamondsOnGround, position);
		foreach (WeaponPartInfo part in GameModel.instance.weaponModel.allWeaponPartInfo.Values)
			if (Random.value < part.dropChance)
			{
				DropItem("PartChest", 1, position + Vector3.right * DROP_SPACING).GetComponent<StageDropItemWeaponPartScript>().SetContents(part.weaponPartID);
				break;
			}
	}
	
	private GameObject DropItem(string iName, float iAmount, Vector3 iPosition)
	{
		GameObject item = (GameObject)Instantiate(Resources.Load(GHConst.RES_STAGES + "Drops/" + iName));
		item.transform.parent = currentStage.transform;
		item.transform.position = iPosition;
		item.GetComponent<StageDropItemScript>().amount = iAmount;
		return item;
	}
	
	private const float DROP_SPACING = 0.8f;
	
	/// <summary>
	/// The game starts on the stage chosen last, the office for a new player.
	/// </summary>
	private void Start()
	{
		StageID saved = GameModel.instance.playerModel.playerInfo.lastSelectedStage;
		InitStagePreload(saved == StageID.NONE ? StageID.LEVEL_1 : saved);
	}
	
	public void SelectStage(StageID iStageID)
	{
		if (currentStage != null)
		{
			currentStage.ResetItems();	
		}
		
		// A new stage spawns only if the request is not NONE and no stage is current; any other
		// case asks for a forced reload instead.
		if (iStageID != StageID.NONE && currentStageID == StageID.NONE)
		{
			levelForceLoad = false;
			SpawnStage(iStageID);
		}
		else
		{
			levelForceLoad = true;			
		}
	}
	
	private void SpawnStage(StageID iStageID)
	{
		hasLoadedStageObjects = false; // wait until they are active to enable game
		
		// With noStageLoading set, the id is not recorded and no stage is taken.
		if (!GameModel.noStageLoading)
		{		
			currentStageID = iStageID;
		}
		
		if (GameModel.noStageLoading)
		{
			return;
		}
				
		// the stage just put under the level root
		currentStage = transform.GetChild(transform.childCount - 1).GetComponent<StageScript>();
		if (stageChangedDelegate != null)
			stageChangedDelegate(iStageID);
	}
	
	public void LoadStageFromAssetBundleRequested(AssetBundleRequest assetBundleRequested, StageID iStageID)
	{
		GameObject prefab = (GameObject)assetBundleRequested.asset;
		GameObject stage = (GameObject)Instantiate(prefab);
		
		// The instance is parented under the level root with local position zero and scale one.
		stage.transform.parent = transform;
		stage.transform.localPosition = Vector3.zero;
		stage.transform.localScale = Vector3.one;
		
		SelectStage(iStageID);
		
		StageHandler.DestroyStage();
	}
	
	public void ResetStage()
	{
		if (currentStage != null)
		{
			currentStage.ResetItems();	
		}
	}
	
	public void LoadDefaultStage()
	{
		SelectStage(StageID.LEVEL_1);
	}
	
	public void RemoveCurrentStage()
	{
		// currentStage must already be set, since it is not checked for null here.
		Destroy(currentStage.gameObject);
	}
	
	/// <summary>
	/// Loads the stage's prefab from the stages folder; the request stands for the asset bundle's.
	/// </summary>
	public void InitStagePreload(StageID iStageID)
	{	
		// the old stage's objects leave the scene's search at once
		if (currentStage != null)
			currentStage.gameObject.SetActive(false);
		AssetBundleRequest request = new AssetBundleRequest();
		request.asset = Resources.Load(GHConst.RES_STAGES + iStageID);
		LoadStageFromAssetBundleRequested(request, iStageID);
	}
	
	/// <summary>
	/// Removes the stages that were shown before the current one, and lets the next selection load.
	/// </summary>
	public static void DestroyStage()
	{
		foreach (StageScript stage in instance.GetComponentsInChildren<StageScript>(true))
			if (stage != instance.currentStage)
				Destroy(stage.gameObject);
		currentStageID = StageID.NONE;
	}
	
	/// <summary>
	/// The split shakes the screen.
	/// </summary>
	public static void SplitAnywhere(Vector2 iScreenPosition, bool iIsHorizontal, bool iIsVertical, GameObject iSender)
	{
		Camera.main.GetComponent<CameraScript>().shakeCamera(SPLIT_SHAKE_INTENSITY, SPLIT_SHAKE_DECAY);
	}
	
	private const float SPLIT_SHAKE_INTENSITY = 0.3f;
	private const float SPLIT_SHAKE_DECAY = 0.02f;
	
	public void CreateEffectOnWall()
	{
		SoundManager.PlaySoundFromCrowd(SoundEnum.StageHit, gameObject); 
		// The split effect is placed at the level root's x and half the screen height.
		StageHandler.SplitAnywhere(new Vector2(transform.position.x, Screen.height / 2), false, false, gameObject);
	}
}
