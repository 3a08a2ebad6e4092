using UnityEngine;
using DarkTonic.MasterAudio;

/// <summary>
/// Options panel: sound, boss voice, talk bubble, push notifications, rating, language and links.
/// Holding the logo button opens test buttons.
/// </summary>
public class OptionPanelScript : MonoBehaviour
{
	public SpriteText panelTitle;
	
	public tk2dButton soundOnOffButton;
	
	public tk2dButton bossVoiceOnOffButton;
	
	public tk2dButton bossTalkBubbleOnOffButton;
	
	public tk2dButton rateButton;
	
	public tk2dButton evtaZoButton;
	
	public tk2dButton languageButton;
	
	public tk2dButton closeOptionButton;

	public tk2dButton darkScreen;
	
	public tk2dButton pushNotificationButton;

	public tk2dButton moreGamesButton;

	public tk2dSprite soundOffSprite;
	
	public tk2dSprite bossVoiceOffSprite;
	
	public tk2dSprite bossTalkBubbleOffSprite;
	
	public tk2dSprite pushNotificationOffSprite;

	public SpriteText rateButtonText;
	
	public SpriteText rateButtonText2;
	
	public SpriteText pushButtonText;

	public SpriteText pushButtonText2;
	
	public GameObject languagePanel;
	
	public tk2dButton closeLanguageButton;
	
	public tk2dButton flagUSAButton;
	
	public tk2dButton flagChinaButton;
	
	public tk2dButton flagHongKongButton;
	
	public tk2dButton flagFranceButton;

	public tk2dButton flagJapanButton;
	
	public tk2dButton flagKoreaButton;

	public tk2dButton flagSpainButton;

	public tk2dButton flagGermanyButton;
	
	public tk2dButton flagSwedenButton;
	
	public tk2dButton flagTurkeyButton;
	
	public tk2dButton flagRussiaButton;
	
	public tk2dButton flagDutchButton;
	
	public tk2dButton flagItalyButton;
	
	public tk2dButton flagNorwayButton;
	
	public tk2dButton flagDenmarkButton;
	
	public SpriteText versionText;

	private float heldDownTimer = 0f;
	private bool isHeldDown = false;
	private bool isShowingGHIDPanel = false;

	/// <summary>
	/// Seconds the logo button must be held before TestButtons is spawned.
	/// </summary>
	private const float GHID_HOLD_TIME = 2f;
	public GameObject testButtonsPrefab;

	private bool isRequestingForCustomerService = false;
	
	// Use this for initialization
	void Start()
	{
		// int.MinValue marks a missing key. A missing key or 1 means on and is written back as 1;
		// any other stored value is rewritten as 0.
		int sound = PlayerPrefs.GetInt("Sound", int.MinValue);

		if(sound == int.MinValue || sound == 1)
		{
			PlayerPrefs.SetInt("Sound", 1);
			
			soundOffSprite.renderer.enabled = false;
			MasterAudio.AllSoundsUnmuted = true;
		}
		else
		{
			PlayerPrefs.SetInt("Sound", 0);
			
			soundOffSprite.renderer.enabled = true;
			MasterAudio.AllSoundsUnmuted = false;
		}
		
		int bossVoice = PlayerPrefs.GetInt("BossVoice", int.MinValue);

		if(bossVoice == int.MinValue || bossVoice == 1)
		{
			PlayerPrefs.SetInt("BossVoice", 1);
			
			bossVoiceOffSprite.renderer.enabled = false;
		}
		else
		{
			PlayerPrefs.SetInt("BossVoice", 0);
			
			bossVoiceOffSprite.renderer.enabled = true;
		}
		
		int bossTalkBubble = PlayerPrefs.GetInt("BossTalkBubble", int.MinValue);

		if(bossTalkBubble == int.MinValue || bossTalkBubble == 1)
		{
			PlayerPrefs.SetInt("BossTalkBubble", 1);
			
			bossTalkBubbleOffSprite.renderer.enabled = false;
		}
		else
		{
			PlayerPrefs.SetInt("BossTalkBubble", 0);
			
			bossTalkBubbleOffSprite.renderer.enabled = true;
		}

		// Two labels swap visibility. Which one is visible decides what the next press of the push
		// button does.
		if(PushNotification.persistentPushEnabled)
		{	
			pushButtonText.Text = Localization.Localize("OPTION_PANEL_PUSH_ON");
			pushButtonText2.Text = Localization.Localize("OPTION_PANEL_PUSH_OFF");
			pushNotificationOffSprite.renderer.enabled = false;
		}
		else
		{
			pushButtonText.Text = Localization.Localize("OPTION_PANEL_PUSH_OFF");
			pushButtonText2.Text = Localization.Localize("OPTION_PANEL_PUSH_ON");
			pushNotificationOffSprite.renderer.enabled = true;
		}
		
		pushButtonText.ScaleFont();

		LocalizationManager.instance.OnLanguageChanged += UpdateLanguage;
	}

	void Update()
	{
		if(isHeldDown)
		{
			heldDownTimer += Time.deltaTime;
			if(heldDownTimer >= GHID_HOLD_TIME)
			{
				// The lookup by name keeps holding past 2 s from spawning more than one
				// TestButtons object.
				GameObject testButtons = GameObject.Find("TestButtons");
				if(testButtons == null)
				{
					GameObject testButtonsGO = (GameObject) Instantiate(testButtonsPrefab);
					testButtonsGO.name = "TestButtons";
					vp_Utility.Activate(testButtonsGO, true);
					this.isShowingGHIDPanel = true;
				}
			}
		}
	}
	
	private void RequestForCustomerService()
	{
		// One request at a time. The panel's renderer stays hidden until either callback turns it
		// back on.
		if(this.isRequestingForCustomerService)
			return;

		gameObject.transform.renderer.enabled = false;

		this.isRequestingForCustomerService = true;

		The_SDK.LogCustomerService("YOUR_SDK_KEY", GameConstants.VERSION, LogCustomerServiceSuccessfulHander, LogCustomerServiceFailedfulHander, "updates");
	}
	
	private void LogCustomerServiceSuccessfulHander(System.Collections.Generic.Dictionary<string, object> iResult, object iSenderID)
	{
		this.isRequestingForCustomerService = false;
		
		gameObject.transform.renderer.enabled = true;
	}
	
	private void LogCustomerServiceFailedfulHander(string iErrorCode, string iErrorMessage, System.Collections.Generic.Dictionary<string, object> iResult, object iSenderID)
	{
		this.isRequestingForCustomerService = false;

		gameObject.transform.renderer.enabled = true;
	}

	void SoundOnOffHandler(tk2dButton iButton)
	{
		// MasterAudio's mute state decides the toggle, and the pref only mirrors it.
		if(MasterAudio.AllSoundsUnmuted)
		{
			PlayerPrefs.SetInt("Sound", 0);
			
			soundOffSprite.renderer.enabled = true;
			MasterAudio.AllSoundsUnmuted = false;
		}
		else
		{
			PlayerPrefs.SetInt("Sound", 1);
			
			soundOffSprite.renderer.enabled = false;
			MasterAudio.AllSoundsUnmuted = true;
		}
	}
	
	void BossVoiceOnOffHandler(tk2dButton iButton)
	{
		// The fallback of 1 matches Start's default. Start has normally already written a value.
		if(PlayerPrefs.GetInt("BossVoice", 1) == 1)
		{
			PlayerPrefs.SetInt("BossVoice", 0);
			
			bossVoiceOffSprite.renderer.enabled = true;
		}
		else
		{
			PlayerPrefs.SetInt("BossVoice", 1);
			
			bossVoiceOffSprite.renderer.enabled = false;
		}
	}
	
	void BossTalkBubbleOnOffHandler(tk2dButton iButton)
	{
		if(PlayerPrefs.GetInt("BossTalkBubble", 1) == 1)
		{
			PlayerPrefs.SetInt("BossTalkBubble", 0);
			
			bossTalkBubbleOffSprite.renderer.enabled = true;
		}
		else
		{
			PlayerPrefs.SetInt("BossTalkBubble", 1);
			
			bossTalkBubbleOffSprite.renderer.enabled = false;
		}
	}
	
	void RateButtonHandler(tk2dButton iButton)
	{
		// The first press only swaps the labels; the rating link opens on the press that brings
		// rateButtonText back.
		if(rateButtonText.IsVisible())
		{
			rateButtonText.Hide(true);
			rateButtonText2.Hide(false);
		}
		else
		{
			rateButtonText.Hide(false);
			rateButtonText2.Hide(true);
			
			// open link to rating
			Application.OpenURL(RateThisRelease.GetURL());
			FlurryBinding.logEvent("CLICKED_RATE_BUTTON");


		}
	}
	
	void EvtaZoButtonHandler(tk2dButton iButton)
	{
		// The link is skipped while the button counts as held.
		if(!isHeldDown)
		{
			Application.OpenURL("http://studio.example/");
			FlurryBinding.logEvent("CLICKED_IXTAREX_BUTTON");
		}
	}

	void EvtaZoButtonDownHandler(tk2dButton iButton)
	{
		isHeldDown = true;
	}

	void EvtaZoButtonUpHandler(tk2dButton iButton)
	{
		isHeldDown = false;
		heldDownTimer = 0f;
	}

	void CloseOptionButtonHandler(tk2dButton iButton)
	{
		FlurryBinding.logEvent("CLICKED_OPTIONS_CLOSE_BUTTON");

		// If test buttons were opened, the first close only clears the flag and the next close
		// destroys the panel.
		if(isShowingGHIDPanel)
		{
			isShowingGHIDPanel = false;
			return;
		}
		else
		{
			Destroy(gameObject);
		}
	}

	void CloseOptionDarkScreenHandler(tk2dButton iButton)
	{
		FlurryBinding.logEvent("CLICKED_OPTIONS_CLOSE_BUTTON");

		if(isShowingGHIDPanel)
		{
			isShowingGHIDPanel = false;
			return;
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	void LanguageButtonHandler(tk2dButton iButton)
	{
		FlurryBinding.logEvent("CLICKED_LANGUAGE_BUTTON");

		LanguagePanelScript.fromAccount = false;
		GameObject languageGO = (GameObject) Instantiate(languagePanel);
		languageGO.name = "LanguagePanel";
		SoundsButton.instance.ButtonClick();	
	}
	
	void PushNotificationButtonHandler(tk2dButton iButton)
	{
		FlurryBinding.logEvent("CLICKED_NOTIFICATION_BUTTON");

		// The visible label decides the direction. The native add is skipped when already Added,
		// and the remove is skipped for AddedSkipped.
		if(pushButtonText.IsVisible())
		{
			PushNotification.persistentPushEnabled = true;
			
			pushButtonText.Hide(true);
			pushButtonText2.Hide(false);
			pushNotificationOffSprite.renderer.enabled = false;

			if(NativeAlert.PushStatus != PushStatus.Added)
				NativeAlert.AddPushNotificationServices();
			PushNotification.instance.ScheduleRetrieveStatus();
		}
		else
		{
			PushNotification.persistentPushEnabled = false;
			
			pushButtonText.Hide(false);
			pushButtonText2.Hide(true);
			pushNotificationOffSprite.renderer.enabled = true;
			
			if(NativeAlert.PushStatus != PushStatus.AddedSkipped)
				NativeAlert.RemovePushNotificationServices();
		}
		
		pushButtonText.ScaleFont();
	}
	
	void MoreGamesButtonHandler(tk2dButton iButton)
	{
		FlurryBinding.logEvent("CLICKED_MORE_GAMES_BUTTON");

		Application.OpenURL(GameConstants.IXTAREX_MOREGAMES_URL);
	}

	void CloseLanguageButtonHandler(tk2dButton iButton)
	{
		FlurryBinding.logEvent("CLICKED_LANGUAGE_BUTTON_CLOSE");

		LanguagePanelScript.fromAccount = true;
		SoundsButton.instance.ButtonClick();	
	}
	
	void FlagButtonHandler(tk2dButton iButton)
	{
		SoundsButton.instance.ButtonClick();	
		
		// Each flag sets the language by its native name, marks fromAccount, logs the change and
		// returns. A button that matches none only plays the click.
		if(iButton == flagUSAButton)
		{
			Localization.Language = "English";
			
			LanguagePanelScript.fromAccount = true;

			FlurryBinding.logEvent("CHANGED_LANGUAGE_TO_EN");
			
			return;
		}
		
		if(iButton == flagChinaButton)
		{
			Localization.Language = "简体中文";
			LanguagePanelScript.fromAccount = true;
			
			FlurryBinding.logEvent("CHANGED_LANGUAGE_TO_CN");
			
			return;
		}
		
		if(iButton == flagHongKongButton)
		{
			Localization.Language = "繁體中文";
			LanguagePanelScript.fromAccount = true;

			FlurryBinding.logEvent("CHANGED_LANGUAGE_TO_TW");
			
			return;
		}
		
		if(iButton == flagJapanButton)
		{
			Localization.Language = "日本語";
			LanguagePanelScript.fromAccount = true;

			FlurryBinding.logEvent("CHANGED_LANGUAGE_TO_JA");
			
			return;
		}
		
		if(iButton == flagKoreaButton)
		{
			Localization.Language = "한국어";
			LanguagePanelScript.fromAccount = true;

			FlurryBinding.logEvent("CHANGED_LANGUAGE_TO_KO");
			
			return;
		}
		
		if(iButton == flagFranceButton)
		{
			Localization.Language = "Français";
			LanguagePanelScript.fromAccount = true;

			FlurryBinding.logEvent("CHANGED_LANGUAGE_TO_FR");

			return;
		}
		
		if(iButton == flagItalyButton)
		{
			Localization.Language = "Italiano";
			LanguagePanelScript.fromAccount = true;
			
			FlurryBinding.logEvent("CHANGED_LANGUAGE_TO_IT");

			return;
		}
		
		if(iButton == flagGermanyButton)
		{
			Localization.Language = "Deutsch";
			LanguagePanelScript.fromAccount = true;
			
			FlurryBinding.logEvent("CHANGED_LANGUAGE_TO_DE");

			return;
		}
		
		if(iButton == flagSpainButton)
		{
			Localization.Language = "Español";
			LanguagePanelScript.fromAccount = true;
			
			FlurryBinding.logEvent("CHANGED_LANGUAGE_TO_ES");
			return;
		}
		
		if(iButton == flagNorwayButton)
		{
			Localization.Language = "Norsk";
			LanguagePanelScript.fromAccount = true;

			FlurryBinding.logEvent("CHANGED_LANGUAGE_TO_NO");
			
			return;
		}
		
		if(iButton == flagSwedenButton)
		{
			Localization.Language = "Svenska";
			LanguagePanelScript.fromAccount = true;
			
			FlurryBinding.logEvent("CHANGED_LANGUAGE_TO_SE");
			
			return;
		}
		
		if(iButton == flagDenmarkButton)
		{
			Localization.Language = "Dansk";
			LanguagePanelScript.fromAccount = true;
			
			FlurryBinding.logEvent("CHANGED_LANGUAGE_TO_DK");
			
			return;
		}
		
		if(iButton == flagTurkeyButton)
		{
			Localization.Language = "Türkçe";
			LanguagePanelScript.fromAccount = true;
			
			FlurryBinding.logEvent("CHANGED_LANGUAGE_TO_TR");
			return;
		}
		
		if(iButton == flagRussiaButton)
		{
			Localization.Language = "Русский";
			LanguagePanelScript.fromAccount = true;
			
			FlurryBinding.logEvent("CHANGED_LANGUAGE_TO_RU");

			return;
		}
		
		if(iButton == flagDutchButton)
		{
			Localization.Language = "Nederlands";
			LanguagePanelScript.fromAccount = true;
			
			FlurryBinding.logEvent("CHANGED_LANGUAGE_TO_NL");
			
			return;
		}
	}
	
	void OnDestroy()
	{
		LocalizationManager.instance.OnLanguageChanged -= UpdateLanguage;
	}
	
	/// <summary>
	/// Empty, but kept subscribed from Start until OnDestroy.
	/// </summary>
	void UpdateLanguage(Language iLanguage)
	{
	}
}
