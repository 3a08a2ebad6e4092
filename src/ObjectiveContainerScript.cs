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

	}

	void OnDestroy()
	{

	}

	public void InitScript(ObjectiveID iID, int iSpot)
	{

	}
	
	void CollectButtonHandler(tk2dButton iButton)
	{

	}
	
	void ContainerCollectHandler()
	{

	}
	
	void ContainerSkipHandler()
	{
	
	}
	
	public void UpdateSpot(int spot)
	{
	
	}
	
	void SetUpReward(ObjectiveInfo iInfo)
	{

	}

	void SetUpButton(ObjectiveInfo iInfo)
	{

	}
	
	void SetUpTitle(ObjectiveInfo iInfo)
	{

	}
	
	public void ConvertToCompleteColor()
	{
	

	}
	
}
