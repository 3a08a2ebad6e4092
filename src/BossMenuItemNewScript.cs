/*
 * Menu entry for adding a new boss. It stores one parameterless callback and calls it when
 * pressed, disabling its click area first. It leaves the game's language delegate when
 * destroyed.
 */
using UnityEngine;

public class BossMenuItemNewScript : MonoBehaviour
{
	public SpriteText displayName;
    public UIButton clickArea;
    bool isNewBossButton;

	public delegate void BossMenuItemNewClickedDelegate();
	public BossMenuItemNewClickedDelegate bossMenuItemNewClickedDelegate;

	/// <summary>
	/// Inits the script.
	/// </summary>
	/// <param name="iBossMenuNewItemClickedDelegate">The i boss menu new item clicked delegate.</param>
	public void InitScript(BossMenuItemNewClickedDelegate iBossMenuNewItemClickedDelegate)
	{
		// Stored as given. If it is null, later presses do nothing.
		bossMenuItemNewClickedDelegate = iBossMenuNewItemClickedDelegate;
		SetNewBossButton();
	}

	/// <summary>
	/// Sets the new boss button.
	/// </summary>
	public void SetNewBossButton()
	{
		isNewBossButton = true;
		clickArea.AddInputDelegate(BossMenuItemNewHandler);
		GameModel.changedLanguageDelegate += UpdateLanguage;
		UpdateLanguage(GameModel.language);
	}

	/// <summary>
	/// Bosses the menu item new handler.
	/// </summary>
	/// <param name="ptr">The pointer.</param>
	void BossMenuItemNewHandler (ref POINTER_INFO ptr)
	{
		// Only PRESS events act. Other pointer events fall through untouched.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS) {
			if (bossMenuItemNewClickedDelegate != null) {
				clickArea.enabled = false; // turn it off so that the menu is not clickable for the next 0.2 seconds
				Timing.instance.AddTimer(0.2f, () => { if (clickArea != null) clickArea.enabled = true; });
				bossMenuItemNewClickedDelegate();
			}
		}
	}

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	protected void OnDestroy()
	{
		// Stops the game's static language delegate from reaching this object after it is
		// destroyed.
		GameModel.changedLanguageDelegate -= UpdateLanguage;
	}

    public void UpdateLanguage(Language iLanguage)
    {
        displayName.Text = Localization.Localize("NEW_BOSS_BUTTON");
        GameModel.instance.fontModel.SetNewBossFont(displayName);
    }
}
