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
		stageID = iStageID;
		info = GameModel.instance.stageModel.GetStageInfo(iStageID);
		stageIcon.SetSprite(iStageID.ToString());
		buyPriceText.Text = info.costCoins.ToString();
		UpdateLanguage(GameModel.language);
		UpdateStageStateUI(info.stageState);
		clickArea.AddInputDelegate(StageMenuItemHandler);
		buyButtonClickArea.AddInputDelegate(StageMenuBuyButtonClickAreaHandler);
		info.stageStateChangedDelegate += StageStateChangedHandler;
		GameModel.changedLanguageDelegate += UpdateLanguage;
	}

	/// <summary>
	/// A locked stage shows its price, an arriving one its timer, an open one neither.
	/// </summary>
	void UpdateStageStateUI(StageState iStageState)
	{
		buyGO.SetActive(iStageState == StageState.LOCKED);
		arrivalTimer.Hide(iStageState != StageState.UNDER_CONSTRUCTION);
	}

	public void UpdateStageMenuIconTimer(string iTimer)
	{
		arrivalTimer.Text = iTimer;
	}

	/// <summary>
	/// An open stage pressed becomes the stage played on, and the choice is kept.
	/// </summary>
	void StageMenuItemHandler(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.PRESS || info.stageState != StageState.UNLOCKED)
			return;
		GameModel.instance.playerModel.playerInfo.lastSelectedStage = stageID;
		StageHandler.instance.InitStagePreload(stageID);
	}
	
	/// <summary>
	/// Buying pays the coins and starts the stage's arrival; short of coins, the funding panel
	/// offers what is missing.
	/// </summary>
	void StageMenuBuyButtonClickAreaHandler(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.PRESS || info.stageState != StageState.LOCKED)
			return;
		PlayerModel playerModel = GameModel.instance.playerModel;
		if (playerModel.playerInfo.coins < info.costCoins)
		{
			IAPModel.instance.ShowFundingPanel(false, info.costCoins - playerModel.playerInfo.coins, IAPConvertType.STAGE, stageID.ToString());
			return;
		}
		playerModel.SpendCoins(info.costCoins);
		info.MakeStageAvailable();
		GameModel.instance.stageModel.AddToArrivingStages(info);
		GameModel.instance.saveModel.SetNeedToSaveStageModel();
	}

	void StageStateChangedHandler(StageID iStageID, StageState iStageState)
	{
		UpdateStageStateUI(iStageState);
	}

	void OnDestroy()
	{
		if (info == null)
			return;
		info.stageStateChangedDelegate -= StageStateChangedHandler;
		GameModel.changedLanguageDelegate -= UpdateLanguage;
	}
	
	void UpdateLanguage(Language iLanguage)
	{
		displayName.Text = (int)iLanguage < info.title.Length ? info.title[(int)iLanguage] : info.title[0];
		buyText.Text = Localization.Localize("STAGE_BUY");
	}

}
