using UnityEngine;

/// <summary>
/// Menu entry for one stage: icon, name, arrival timer and an optional buy area with price.
/// </summary>
public class StageMenuItemScript : MonoBehaviour
{
	public tk2dSprite stageIcon;
	public SpriteText displayName;
	public SpriteText arrivalTimer;
	public UIButton clickArea;

	public GameObject buyGO;
	public UIButton buyButtonClickArea;
	public tk2dSprite buyPriceIconSprite;
	public SpriteText buyPriceText;
	public SpriteText buyText;
	
	// a stage is made of an enemy section and a boss section
	private StageID stageID;
	private StageInfo info;
	
	public void InitScript(StageID iStageID)
	{

	}

	void UpdateStageStateUI(StageState iStageState)
	{

	}

	public void UpdateStageMenuIconTimer(string iTimer)
	{
	}

	void StageMenuItemHandler(ref POINTER_INFO ptr)
	{
	
	}
	
	void StageMenuBuyButtonClickAreaHandler(ref POINTER_INFO ptr)
	{

	}

	void StageStateChangedHandler(StageID iStageID, StageState iStageState)
	{
		
	}

	void OnDestroy()
	{
	}
	
	void UpdateLanguage(Language iLanguage)
	{

	}

}
