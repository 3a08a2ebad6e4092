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

	// Use this for initialization
	void Start()
    {
	}

    /// <summary>
    /// Unsubscribe to defined ModelDelegate for language updates.
    /// </summary>
    private void OnDestroy()
    {
    }

    /// <summary>
    /// Initiate panel with an identifier for text updating, then
    /// subscribe to csv-text language updates.
    /// </summary>
    public void InitScript( int iLevel, float iDiamondCost )
    {
    }

    /// <summary>
    /// Simple exit the panel that triggers the parent element...
    /// </summary>
    private void CloseHandler(tk2dButton iButton)
    {
    }

    /// <summary>
    /// Simple exit the panel that triggers the parent element to subtract
    /// the respective diamonds...
    /// </summary>
    private void FasterHandler(tk2dButton iButton)
    {
    }

    /// <summary>
    /// Simple exit the panel that triggers the parent element to pass a
    /// bypasseddelegate for if they've picked the slow route...
    /// </summary>
    private void NeverHandler(tk2dButton iButton)
    {
    }

    /// <summary>
    /// Translate and update the locked panel text accordingly
    /// </summary>
    /// <param name="iLanguage">passed in a current language</param>
    private void UpdateLanguage(Language iLanguage)
    {
    }
}
