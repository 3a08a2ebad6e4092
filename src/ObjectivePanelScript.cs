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
		LocalizationManager.instance.OnLocalize += RefreshLocalizationComingSoonText;
	}
	
	private void RefreshLocalizationComingSoonText()
	{
		localizationComingSoonText.Text = Localization.Localize("OBJECTIVE_PANEL_COMING_SOON");
	}

	void InitObjectiveContainer()
	{

	}

	public void CreateContainerAt(ObjectiveID iObjective, int iSpot, float delayShow)
	{

	}
	
	public void ShiftContainers(int iContainerRemoved)
	{

	}
	
	void UpdateUnlockBar()
	{

	}

	void PrestigeButtonHandler(tk2dButton iButton)
	{

	}
	
	void SetUpPrestigeIcons()
	{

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
	}
	
	void OnDestroy()
	{
		// remove this delegate when not in objective panel anymore
		ObjectivesManager.instance.ObjectiveContainerRewardAlertOffDelegate -= ShiftContainers;
		LocalizationManager.instance.OnLocalize -= RefreshLocalizationComingSoonText;
	}

	private void UpdateLanguage(Language iLanguage)
	{
		// All the custom language fixes are collapsed into the LocalizationManager. 
	}

	// This flags the resetButton in the HUD to update.
	// In the case the player is obtaining free points then let him do it and then when he closes check to see if resetButton needs to be updated.
	public void UpdateHUDandDestroyResetButton()
	{
		// This only raises a flag; the HUD applies the reset button update itself.
		HUD.instance.updateResetButton = true;
	}
}
