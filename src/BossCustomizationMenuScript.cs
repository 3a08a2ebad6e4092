/*
 * Panel for customizing one boss profile. It has tk2dButton fields for buy, voice and close, a
 * name InputField with its display text, buy and cost texts beside a diamond-or-coin icon, a
 * custom boss icon, and a locked tag with its own text. ShowBuyButton is told whether the cost is
 * in coins and how much it is. When destroyed, the panel removes its UpdateLanguage handler from
 * LanguageManager's static delegate.
 */
using UnityEngine;

public class BossCustomizationMenuScript : MonoBehaviour {
	public tk2dButton buyButton;
	public tk2dButton voiceButton;
	public tk2dButton closeButton;

	public tk2dSprite buyIcon;
	public SpriteText buyText, costText;
	public CustomBossIconScript bossIcon;
	public InputField inputField;
	public SpriteText nameText;

	public GameObject lockedTag;
	public SpriteText lockedText;

	bool playingAnim;

	// stores local prefs info, instead of reading EVERY time
	BossCustomizationProfile currentBCP;

	SpriteText voiceText;
	BossVoiceID currentVoice;

	string DIAMOND_ICON;
	string COIN_ICON;

	GameModel gm;

	HUD hud;

	// Use this for initialization
	void Start () {

	}

	#region Init When Open
	/// <summary>
	/// Inits the when open.
	/// </summary>
	/// <param name="iBCP">The i BCP.</param>
	public void InitWhenOpen(BossCustomizationProfile iBCP) {

	}
	#endregion

	#region Name Changing
	/// <summary>
	/// Dones the name change.
	/// </summary>
	/// <param name="canceled">If set to <c>true</c> canceled.</param>
	public void DoneNameChange(bool canceled) {

	}
	#endregion

	#region Button Handlers
	/// <summary>
	/// Voices the button handler.
	/// </summary>
	/// <param name="iButton">The i button.</param>
	void VoiceButtonHandler(tk2dButton iButton) {

	}

    /// <summary>
    /// Buies the button handler.
    /// </summary>
    /// <param name="iButton">The i button.</param>
    void BuyButtonHandler(tk2dButton iButton) {

	}

    /// <summary>
    /// Closes the button handler.
    /// </summary>
    /// <param name="iButton">The i button.</param>
    void CloseButtonHandler(tk2dButton iButton) {

	}
	#endregion

	#region Show and Hide Buttons
	/// <summary>
	/// Shows the buy button.
	/// </summary>
	public void ShowBuyButton(bool iIsCoin, float iCost) {

	}

	/// <summary>
	/// Hides the buy button.
	/// </summary>
	public void HideBuyButton() {

	}

	/// <summary>
	/// Plaies the loked anim.
	/// </summary>
	public void PlayLockedAnim() {
	}
	#endregion

	#region Destructor
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy ()
	{
		// Without this removal, the static delegate would keep calling UpdateLanguage on this
		// destroyed panel. Removing an absent handler does nothing.
		GameModel.changedLanguageDelegate -= UpdateLanguage;
	}

    void UpdateLanguage(Language iLanguage) {
    }
	#endregion
}
