using UnityEngine;

/// <summary>
/// Row for one objective in the objective panel, identified by objectiveID and the slot it
/// occupies.
/// </summary>
public class ObjectiveContainerScript : MonoBehaviour
{
	public tk2dSlicedSprite background;
	public tk2dSprite titleIcon;
	public SpriteText title;
	public SpriteText description;
	public GameObject progress;

	public SpriteText totalProgress;
	public tk2dSprite rewardIcon1;
	public SpriteText rewardAmount1;

	public tk2dSprite rewardIcon2;
	public SpriteText rewardAmount2;
	
	// Saving for later. When buttons going live, use this and get rid of yellow circle
	public tk2dSprite skipIcon;
	public SpriteText skipAmount;
	
	public tk2dButton collectButton;
	public SpriteText collectText;
	public tk2dSlicedSprite collectButtonSprite;
	
	/// <summary>
	/// Both are set only from inside this class; panelSpot is the row's slot in the panel.
	/// </summary>
	public ObjectiveID objectiveID{ private set; get; }
	public int panelSpot{ private set; get; }

	// allow the container to access these variable to display the up to date info	
	private ObjectivePanelScript objectivePanel;
	private ObjectiveModel objectiveModel;
	
	private string coinIconName;
	private string diamondIconName;
	private string heartIconName;
	private string xpIconName;
	
	private bool playButtonAnim;
	
	void Start()
	{
		collectButton.OnClick += CollectButtonHandler;
	}

	void OnDestroy()
	{

	}

	public void InitScript(ObjectiveID iID, int iSpot)
	{
		objectiveID = iID;
		panelSpot = iSpot;
		objectivePanel = GetComponentInParent<ObjectivePanelScript>();
		objectiveModel = ObjectiveModel.instance;
		coinIconName = "icon_coin";
		diamondIconName = "icon_diamond";
		heartIconName = "icon_heart";
		xpIconName = "icon_xp";
		ObjectiveInfo info = objectiveModel.GetObjectiveInfo(iID);
		SetUpTitle(info);
		SetUpReward(info);
		SetUpButton(info);
	}
	
	/// <summary>
	/// A completed objective is collected; an active one is skipped for diamonds.
	/// </summary>
	void CollectButtonHandler(tk2dButton iButton)
	{
		if (objectiveModel.GetObjectiveInfo(objectiveID).objectiveState == ObjectiveState.COMPLETED)
			ContainerCollectHandler();
		else
			ContainerSkipHandler();
	}
	
	/// <summary>
	/// Pays the rewards; once the reward alert is over the panel brings in the next objective, unless
	/// the panel was closed first.
	/// </summary>
	void ContainerCollectHandler()
	{
		objectiveModel.CollectObjective(objectiveID);
		objectivePanel.DenyCollection();
		collectButton.gameObject.SetActive(false);
		SoundManager.PlaySound(SoundEnum.SuperReward, gameObject, true);
		StartCoroutine(Timing.instance.WaitSeconds(0.5f, () => objectiveModel.objectiveContainerRewardAlertOffDelegate(panelSpot)));
	}
	
	void ContainerSkipHandler()
	{
		if (objectiveModel.SkipObjective(objectiveID))
			objectiveModel.objectiveContainerRewardAlertOffDelegate(panelSpot);
	}
	
	public void UpdateSpot(int spot)
	{
	
	}
	
	/// <summary>
	/// The first two rewards the objective pays, each with its icon.
	/// </summary>
	void SetUpReward(ObjectiveInfo iInfo)
	{
		string[] icons = { coinIconName, diamondIconName, heartIconName, xpIconName };
		int[] amounts = { iInfo.rewardCoin, iInfo.rewardDiamond, iInfo.rewardHeart, iInfo.rewardXP };
		tk2dSprite[] rewardIcons = { rewardIcon1, rewardIcon2 };
		SpriteText[] rewardAmounts = { rewardAmount1, rewardAmount2 };
		int shown = 0;
		for (int i = 0; i < icons.Length && shown < rewardIcons.Length; i++)
		{
			if (amounts[i] <= 0)
				continue;
			rewardIcons[shown].SetSprite(icons[i]);
			rewardAmounts[shown].Text = amounts[i].ToString();
			shown++;
		}
		for (; shown < rewardIcons.Length; shown++)
		{
			rewardIcons[shown].gameObject.SetActive(false);
			rewardAmounts[shown].Hide(true);
		}
	}

	void SetUpButton(ObjectiveInfo iInfo)
	{
		bool isComplete = iInfo.objectiveState == ObjectiveState.COMPLETED;
		collectText.Text = Localization.Localize(isComplete ? "OBJECTIVE_PANEL_COLLECT" : "OBJECTIVE_PANEL_SKIP");
		skipIcon.gameObject.SetActive(!isComplete);
		skipAmount.Text = iInfo.skipDiamond.ToString();
		skipAmount.Hide(isComplete);
		if (isComplete)
			ConvertToCompleteColor();
	}
	
	void SetUpTitle(ObjectiveInfo iInfo)
	{
		int language = (int)GameModel.language;
		title.Text = language < iInfo.title.Length ? iInfo.title[language] : iInfo.title[0];
		description.Text = language < iInfo.description.Length ? iInfo.description[language] : iInfo.description[0];
		totalProgress.Text = iInfo.currentProgress + "/" + iInfo.totalProgress;
	}
	
	public void ConvertToCompleteColor()
	{
		background.color = Color.green;
		collectButtonSprite.color = Color.yellow;
	}
	
}
