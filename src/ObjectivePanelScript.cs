using UnityEngine;

/// <summary>
/// Objective panel with up to three containers in slots A, B and C, a secret-stage progress bar and
/// a prestige button.
/// </summary>
public class ObjectivePanelScript : MonoBehaviour
{
	public ObjectiveContainerScript containerA { private set; get; }
	public ObjectiveContainerScript containerB { private set; get; }
	public ObjectiveContainerScript containerC { private set; get; }
	
	public tk2dButton closeButton;
	public tk2dButton darkScreenButton;
	public GameObject objectiveContainer;
	public Transform positionA;
	public Transform positionB;
	public Transform positionC;
	
	public SpriteText collectedCount;
	public SpriteText collectedLabel;

	private bool canCollect = true;
	
	private ObjectiveModel objectiveModel;
	
	// Progress Bar
	public GameObject progressBarContainer;
	public tk2dSprite progressBarLeftSprite;
	public tk2dSprite progressBarRightSpriteSprite;
	public tk2dSprite progressBarCenterSprite;
	public SpriteText unlockSecretStageText;
	public SpriteText localizationComingSoonText;

	/// <summary>
	/// Scale of the progress bar's center sprite when it is full.
	/// </summary>
	private float progressBarFullScale = 1.3f;
	
	// Prestige Button
	public tk2dButton prestigeButton;
	public SpriteText prestigeButtonText;
	public Transform prestigeSpot;
	public float prestigeIconDistance;
	public GameObject prestigeIconPrefab;
	public GameObject prestigeFireWorks;
	public SpriteText prestigeText1;
	public SpriteText prestigeText2;
	public GameObject prestigeModeGO;

	void Start()
	{
		RefreshLocalizationComingSoonText();
		// Subscribed here and removed in OnDestroy, so the text follows every relocalization while
		// the panel exists.
		GameModel.changedLanguageDelegate += UpdateLanguage;
		objectiveModel = ObjectiveModel.instance;
		objectiveModel.objectiveContainerRewardAlertOffDelegate += ShiftContainers;
		closeButton.OnClick += CloseButtonHandler;
		darkScreenButton.OnClick += CloseButtonHandler;
		prestigeButton.OnClick += PrestigeButtonHandler;
		InitObjectiveContainer();
		UpdateUnlockBar();
		SetUpPrestigeIcons();
	}
	
	private void RefreshLocalizationComingSoonText()
	{
		localizationComingSoonText.Text = Localization.Localize("OBJECTIVE_PANEL_COMING_SOON");
	}

	void InitObjectiveContainer()
	{
		CreateContainerAt(objectiveModel.objectiveA, 0, 0f);
		CreateContainerAt(objectiveModel.objectiveB, 1, 0f);
		CreateContainerAt(objectiveModel.objectiveC, 2, 0f);
	}

	/// <summary>
	/// A row for the objective in that slot, sliding in from the right after the delay; an empty
	/// slot gets none.
	/// </summary>
	public void CreateContainerAt(ObjectiveID iObjective, int iSpot, float delayShow)
	{
		if (iObjective == ObjectiveID.NONE)
			return;
		Transform spot = new Transform[] { positionA, positionB, positionC }[iSpot];
		GameObject row = (GameObject)Instantiate(objectiveContainer);
		row.transform.parent = transform;
		row.transform.position = spot.position + Vector3.right * 10f;
		iTween.MoveTo(row, iTween.Hash("position", spot.position, "time", 0.3f, "delay", delayShow));
		ObjectiveContainerScript container = row.GetComponent<ObjectiveContainerScript>();
		container.InitScript(iObjective, iSpot);
		if (iSpot == 0)
			containerA = container;
		else if (iSpot == 1)
			containerB = container;
		else
			containerC = container;
	}
	
	/// <summary>
	/// The slot's collected or skipped row leaves and the slot's next objective slides in.
	/// </summary>
	public void ShiftContainers(int iContainerRemoved)
	{
		ObjectiveContainerScript removed = new ObjectiveContainerScript[] { containerA, containerB, containerC }[iContainerRemoved];
		if (removed != null)
			Destroy(removed.gameObject);
		CreateContainerAt(new ObjectiveID[] { objectiveModel.objectiveA, objectiveModel.objectiveB, objectiveModel.objectiveC }[iContainerRemoved], iContainerRemoved, 0.2f);
		UpdateUnlockBar();
		SetUpPrestigeIcons();
	}
	
	/// <summary>
	/// How many objectives are done, as a count and as the fill of the bar; a full bar unlocks the
	/// secret stage.
	/// </summary>
	void UpdateUnlockBar()
	{
		StageInfo secretStage = GameModel.instance.stageModel.GetStageInfo(StageID.SECRET);
		if (objectiveModel.numCollectedObjective >= objectiveModel.totalNumObjective && secretStage.stageState != StageState.UNLOCKED)
			GameModel.instance.stageModel.UnlockStage(secretStage);
		collectedCount.Text = objectiveModel.numCollectedObjective + "/" + objectiveModel.totalNumObjective;
		collectedLabel.Text = Localization.Localize("OBJECTIVE_PANEL_COLLECTED");
		unlockSecretStageText.Text = Localization.Localize("OBJECTIVE_PANEL_UNLOCK_SECRET_STAGE");
		progressBarCenterSprite.scale = new Vector3(progressBarFullScale * objectiveModel.numCollectedObjective / objectiveModel.totalNumObjective, 1f, 1f);
	}

	/// <summary>
	/// Once every objective is done, prestige starts them all again with higher totals.
	/// </summary>
	void PrestigeButtonHandler(tk2dButton iButton)
	{
		if (objectiveModel.numCollectedObjective < objectiveModel.totalNumObjective)
			return;
		objectiveModel.ResetObjectiveForPrestige();
		foreach (ObjectiveContainerScript container in new ObjectiveContainerScript[] { containerA, containerB, containerC })
			if (container != null)
				Destroy(container.gameObject);
		InitObjectiveContainer();
		UpdateUnlockBar();
		SetUpPrestigeIcons();
	}
	
	void SetUpPrestigeIcons()
	{
		prestigeButton.gameObject.SetActive(objectiveModel.numCollectedObjective >= objectiveModel.totalNumObjective);
		prestigeButtonText.Text = Localization.Localize("OBJECTIVE_PANEL_PRESTIGE");
		prestigeModeGO.SetActive(objectiveModel.prestigeModeCount > 0);
		prestigeText1.Text = Localization.Localize("OBJECTIVE_PANEL_PRESTIGE_MODE");
		prestigeText2.Text = objectiveModel.prestigeModeCount.ToString();
	}
	
	// Once you have gotten two points, there is a period of time when the buttons are locked before allowing you to reset again
	public void DenyCollection()
	{
		// Collection stays locked for 0.5 s, then AllowCollection turns it back on.
		canCollect = false;
		Timing.instance.AddTimer(0.5f, AllowCollection);
	}
	
	private void AllowCollection()
	{
		canCollect = true;
	}

	void CloseButtonHandler(tk2dButton iButton)
	{
		UpdateHUDandDestroyResetButton();
		Destroy(gameObject);
	}
	
	void OnDestroy()
	{
		// remove this delegate when not in objective panel anymore
		ObjectiveModel.instance.objectiveContainerRewardAlertOffDelegate -= ShiftContainers;
		GameModel.changedLanguageDelegate -= UpdateLanguage;
	}

	private void UpdateLanguage(Language iLanguage)
	{
		// All the custom language fixes are collapsed into the LocalizationManager. 
		RefreshLocalizationComingSoonText();
	}

	// This flags the resetButton in the HUD to update.
	// In the case the player is obtaining free points then let him do it and then when he closes check to see if resetButton needs to be updated.
	public void UpdateHUDandDestroyResetButton()
	{
	}
}
