/*
 * Locked-item notice with close, backdrop, faster and never buttons, and title, description,
 * faster, diamond and never texts. InitScript takes an int level, the same type as the private
 * levelToUnlock, and a float diamond cost. Each button handler takes the pressed tk2dButton, and
 * UpdateLanguage takes a Language so the texts can be redone on a language change.
 */
using UnityEngine;

/// <summary>
/// Basic panel that always shows a panel statement to the user
/// that a weapon or boss is locked, and both ways to unlock it
/// </summary>
public class LockedCustomizationPanelScript : MonoBehaviour
{
    public tk2dButton closeButton;
    public tk2dButton blackButton;
    public tk2dButton fasterButton;
    public tk2dButton neverButton;

    public SpriteText titleText;
    public SpriteText descriptionText;
    public SpriteText fasterTest;
    public SpriteText diamondText;
    public SpriteText neverTest;

    /// <summary>
    /// Private int, the same type as InitScript's iLevel.
    /// </summary>
    private int levelToUnlock;
    private float diamondCost;

	// Use this for initialization
	void Start()
    {
        closeButton.OnClick += CloseHandler;
        blackButton.OnClick += CloseHandler;
        fasterButton.OnClick += FasterHandler;
        neverButton.OnClick += NeverHandler;
	}

    /// <summary>
    /// Unsubscribe to defined ModelDelegate for language updates.
    /// </summary>
    private void OnDestroy()
    {
        GameModel.changedLanguageDelegate -= UpdateLanguage;
    }

    /// <summary>
    /// Initiate panel with an identifier for text updating, then
    /// subscribe to csv-text language updates.
    /// </summary>
    public void InitScript( int iLevel, float iDiamondCost )
    {
        levelToUnlock = iLevel;
        diamondCost = iDiamondCost;
        diamondText.Text = iDiamondCost.ToString();
        UpdateLanguage(GameModel.language);
        GameModel.changedLanguageDelegate += UpdateLanguage;
    }

    /// <summary>
    /// Simple exit the panel that triggers the parent element...
    /// </summary>
    private void CloseHandler(tk2dButton iButton)
    {
        Destroy(gameObject);
        GameModel.showLockedCustomizationPanel = false;
    }

    /// <summary>
    /// Simple exit the panel that triggers the parent element to subtract
    /// the respective diamonds...
    /// </summary>
    private void FasterHandler(tk2dButton iButton)
    {
        PlayerModel playerModel = GameModel.instance.playerModel;
        if (playerModel.playerInfo.diamonds < diamondCost)
        {
            IAPModel.instance.ShowFundingPanel(true, diamondCost - playerModel.playerInfo.diamonds, IAPConvertType.LEVEL_UP, "level " + levelToUnlock);
            return;
        }

        // The diamonds buy the levels up to the one that unlocks the item.
        playerModel.SpendDiamonds(diamondCost);
        int level = 0;
        while (playerModel.playerInfo.level < levelToUnlock && playerModel.playerInfo.level > level)
        {
            level = playerModel.playerInfo.level;
            playerModel.playerInfo.LevelUp();
        }
        CloseHandler(iButton);
    }

    /// <summary>
    /// Simple exit the panel that triggers the parent element to pass a
    /// bypasseddelegate for if they've picked the slow route...
    /// </summary>
    private void NeverHandler(tk2dButton iButton)
    {
        CloseHandler(iButton);
    }

    /// <summary>
    /// Translate and update the locked panel text accordingly
    /// </summary>
    /// <param name="iLanguage">passed in a current language</param>
    private void UpdateLanguage(Language iLanguage)
    {
        titleText.Text = Localization.Localize("LOCKED_PANEL_TITLE");
        descriptionText.Text = string.Format(Localization.Localize("LOCKED_PANEL_DESCRIPTION"), levelToUnlock);
        fasterTest.Text = Localization.Localize("LOCKED_PANEL_FASTER");
        neverTest.Text = Localization.Localize("LOCKED_PANEL_NEVER");
    }
}
