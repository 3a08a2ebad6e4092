/*
 * Chooses and loads stages. SelectStage first resets the current stage's items. It spawns a stage
 * only when a real stage is asked for and none is current; otherwise it sets the level builder's
 * force-load flag. SpawnStage marks stage objects as not loaded, records the stage id, and takes
 * the StageScript on this object as the current stage. Loading from an asset bundle creates the
 * prefab under the level root before selecting the stage.
 */
using UnityEngine;

public partial class StageHandler : MonoBehaviour
{	
	public delegate void StageChangedDelegate(StageID iStageID);
	public static StageChangedDelegate stageChangedDelegate;
	
	private StageScript currentStage;
	
	public void SelectStage(StageID iStageID)
	{
		if (currentStage != null)
		{
			currentStage.ResetItems();	
		}
		
		// A new stage spawns only if the request is not NONE and no stage is current; any other
		// case asks for a forced reload instead.
		if (iStageID != StageID.NONE && GameGlobals.currentStageID == StageID.NONE)
		{
			if (null != LevelBuilderStub.sharedInstance) 
			LevelBuilderStub.sharedInstance.levelForceLoad = false;
			SpawnStage(iStageID);
		}
		else
		{
			if (null != LevelBuilderStub.sharedInstance) 
			LevelBuilderStub.sharedInstance.levelForceLoad = true;			
		}
	}
	
	private void SpawnStage(StageID iStageID)
	{
		GameGlobals.gameGlobals.hasLoadedStageObjects = false; // wait until they are active to enable game
		
		// With NO_STAGE_LOADING at 0 the id is recorded and loading goes on. At 1 the method
		// returns before taking the StageScript. Any other value records nothing but still takes
		// the StageScript.
		if (GameOptions.developerOptionDictionary[(int)DeveloperOption.NO_STAGE_LOADING].value == 0)
		{		
			GameGlobals.currentStageID = iStageID;
		}
		
		if (GameOptions.developerOptionDictionary[(int)DeveloperOption.NO_STAGE_LOADING].value == 1)
		{
			return;
		}
				
		currentStage = gameObject.GetComponent<StageScript>();
	}
	
	public void LoadStageFromAssetBundleRequested(AssetBundleRequest assetBundleRequested, StageID iStageID)
	{
		GameObject prefab = (GameObject)assetBundleRequested.asset;
		GameObject instance = (GameObject)Instantiate(prefab);
		
		// The instance is parented under the level root with local position zero and scale one.
		instance.transform.parent = Globals.levelRoot.transform;
		instance.transform.localPosition = Vector3.zero;
		instance.transform.localScale = Vector3.one;
		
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
		currentStage.Destroy();
	}
	
	public void InitStagePreload(StageID iStageID)
	{	
	}
	
	public void CreateEffectOnWall()
	{
		SoundManager.PlaySoundFromCrowd(SoundEnum.StageHit, gameObject); 
		// The split effect is placed at the level root's x and half the screen height.
		StageHandler.SplitAnywhere(new Vector2(Globals.levelRoot.transform.position.x, Device.ScreenHeight / 2), false, false, gameObject);
	}
}
