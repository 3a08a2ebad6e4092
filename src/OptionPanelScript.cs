/*
 * Runs the options panel. Start reads each saved switch from PlayerPrefs, where a missing key
 * counts as on, shows the matching off sprite and hooks every button to its handler. The sound,
 * boss voice, talk bubble and push switches each flip a pref, an off sprite and a GameModel flag
 * when pressed. The flag buttons set GameModel.language, and UpdateLanguage, registered on
 * GameModel.changedLanguageDelegate, rewrites the panel texts and saves the choice. Holding the
 * evtaZo button for two seconds spawns the test buttons; while they are flagged as shown, the next
 * close tap only clears that flag.
 */
using UnityEngine;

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

	/// <summary>
	/// Seconds the evtaZo button has been held down. It is reset to zero on release.
	/// </summary>
	private float heldDownTimer = 0f;
	private bool isHeldDown = false;
	/// <summary>
	/// Set when Update spawns the test buttons. While it is set, the next close or dark-screen tap
	/// clears it and leaves the panel open.
	/// </summary>
	private bool isShowingGHIDPanel = false;

	/// <summary>
	/// Hold time in seconds before the test buttons appear.
	/// </summary>
	private const float GHID_HOLD_TIME = 2f;
	public GameObject testButtonsPrefab;

	private bool isRequestingForCustomerService = false;

	// Use this for initialization
	void Start()
	{
		// int.MinValue marks a key that was never written, so a first launch counts as sound on
		// and writes 1. Any stored value other than 1 counts as off and is rewritten as 0.
		int sound = PlayerPrefs.GetInt("Sound", int.MinValue);

		if(sound == int.MinValue || sound == 1)
		{
			PlayerPrefs.SetInt("Sound", 1);
			
			soundOffSprite.renderer.enabled = false;
			GameModel.isMuted = false;
		}
		else
		{
			PlayerPrefs.SetInt("Sound", 0);
			
			soundOffSprite.renderer.enabled = true;
			GameModel.isMuted = true;
		}
		
		// This uses the same default-on reading as the sound pref, but only the off sprite is set
		// here. GameModel.bossVoiceVolume changes only in BossVoiceOnOffHandler.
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
		
		// Same default-on reading. GameModel.bossTalkBubbleIsOn changes only in
		// BossTalkBubbleOnOffHandler.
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

		// Two labels swap visibility: the first tells push is off, the second that it is on. Which one
		// is visible decides what the next press of the push button does.
		if(GameModel.allowNotification)
		{	
			pushButtonText.Hide(true);
			pushButtonText2.Hide(false);
			pushNotificationOffSprite.renderer.enabled = false;
		}
		else
		{
			pushButtonText.Hide(false);
			pushButtonText2.Hide(true);
			pushNotificationOffSprite.renderer.enabled = true;
		}
		
		pushButtonText.ScaleFont();

		soundOnOffButton.OnClick += SoundOnOffHandler;
		bossVoiceOnOffButton.OnClick += BossVoiceOnOffHandler;
		bossTalkBubbleOnOffButton.OnClick += BossTalkBubbleOnOffHandler;
		rateButton.OnClick += RateButtonHandler;
		evtaZoButton.OnClick += EvtaZoButtonHandler;
		evtaZoButton.ButtonDownEvent += EvtaZoButtonDownHandler;
		evtaZoButton.ButtonUpEvent += EvtaZoButtonUpHandler;
		languageButton.OnClick += LanguageButtonHandler;
		closeOptionButton.OnClick += CloseOptionButtonHandler;
		darkScreen.OnClick += CloseOptionDarkScreenHandler;
		pushNotificationButton.OnClick += PushNotificationButtonHandler;
		moreGamesButton.OnClick += MoreGamesButtonHandler;
		closeLanguageButton.OnClick += CloseLanguageButtonHandler;
		// All fifteen flags share FlagButtonHandler, which tells them apart by reference.
		tk2dButton[] flags = { flagUSAButton, flagChinaButton, flagHongKongButton, flagFranceButton, flagJapanButton, flagKoreaButton, flagSpainButton,
			flagGermanyButton, flagSwedenButton, flagTurkeyButton, flagRussiaButton, flagDutchButton, flagItalyButton, flagNorwayButton, flagDenmarkButton };
		foreach(tk2dButton flag in flags)
			flag.OnClick += FlagButtonHandler;

		versionText.Text = GameModel.appVersion;
		// Fills the texts and saves the language once now. Later changes arrive through the
		// delegate registered next, which OnDestroy removes.
		UpdateLanguage(GameModel.language);

		GameModel.changedLanguageDelegate += UpdateLanguage;
	}

	void Update()
	{
		// Hold time counts only while the button is down. Once it passes two seconds it keeps
		// counting, but the lookup of "TestButtons" by name stops later frames from spawning a
		// second copy.
		if(isHeldDown)
		{
			heldDownTimer += Time.deltaTime;
			if(heldDownTimer >= GHID_HOLD_TIME)
			{
				GameObject testButtons = GameObject.Find("TestButtons");
				if(testButtons == null)
				{
					GameObject testButtonsGO = (GameObject) Instantiate(testButtonsPrefab);
					testButtonsGO.name = "TestButtons";
					testButtonsGO.SetActive(true);
					this.isShowingGHIDPanel = true;
				}
			}
		}
	}
	
	private void RequestForCustomerService()
	{
		if(this.isRequestingForCustomerService)
			return;

		gameObject.transform.renderer.enabled = false;

		this.isRequestingForCustomerService = true;

		WebModel.instance.LogCustomerService(LogCustomerServiceSuccessfulHander, LogCustomerServiceFailedfulHander);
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
		// The game's mute state decides the toggle, and the pref only mirrors it.
		if(!GameModel.isMuted)
		{
			PlayerPrefs.SetInt("Sound", 0);
			
			soundOffSprite.renderer.enabled = true;
			GameModel.isMuted = true;
		}
		else
		{
			PlayerPrefs.SetInt("Sound", 1);
			
			soundOffSprite.renderer.enabled = false;
			GameModel.isMuted = false;
		}
	}
	
	/// <summary>
	/// The pref is read with a default of 1, so a missing key counts as on and the first press
	/// turns the voice off. The volume goes to 0 or 1 to match.
	/// </summary>
	void BossVoiceOnOffHandler(tk2dButton iButton)
	{
		if(PlayerPrefs.GetInt("BossVoice", 1) == 1)
		{
			PlayerPrefs.SetInt("BossVoice", 0);
			
			bossVoiceOffSprite.renderer.enabled = true;
			GameModel.bossVoiceVolume = 0f;
		}
		else
		{
			PlayerPrefs.SetInt("BossVoice", 1);
			
			bossVoiceOffSprite.renderer.enabled = false;
			GameModel.bossVoiceVolume = 1f;
		}
	}
	
	/// <summary>
	/// Same default-of-1 toggle as the boss voice, driving GameModel.bossTalkBubbleIsOn.
	/// </summary>
	void BossTalkBubbleOnOffHandler(tk2dButton iButton)
	{
		if(PlayerPrefs.GetInt("BossTalkBubble", 1) == 1)
		{
			PlayerPrefs.SetInt("BossTalkBubble", 0);
			
			bossTalkBubbleOffSprite.renderer.enabled = true;
			GameModel.bossTalkBubbleIsOn = false;
		}
		else
		{
			PlayerPrefs.SetInt("BossTalkBubble", 1);
			
			bossTalkBubbleOffSprite.renderer.enabled = false;
			GameModel.bossTalkBubbleIsOn = true;
		}
	}
	
	/// <summary>
	/// Two-step confirm. The first press swaps to the confirm label. The second press swaps back,
	/// calls AdsModel's OpenAppInAppStore and logs the click.
	/// </summary>
	void RateButtonHandler(tk2dButton iButton)
	{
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
			AdsModel.instance.OpenAppInAppStore();
			StatsModel.instance.LogEvent("CLICKED_RATE_BUTTON");


		}
	}
	
	/// <summary>
	/// The website opens only when the press is not flagged as held. ButtonDownEvent sets that flag
	/// and ButtonUpEvent clears it.
	/// </summary>
	void EvtaZoButtonHandler(tk2dButton iButton)
	{
		if(!isHeldDown)
		{
			Application.OpenURL(GHConst.URL_WEBSITE);
			StatsModel.instance.LogEvent("CLICKED_IXTAREX_BUTTON");
		}
	}

	void EvtaZoButtonDownHandler(tk2dButton iButton)
	{
		isHeldDown = true;
	}

	void EvtaZoButtonUpHandler(tk2dButton iButton)
	{
		// Clearing the timer with the flag means short holds never add up across presses toward
		// the two-second limit.
		isHeldDown = false;
		heldDownTimer = 0f;
	}

	void CloseOptionButtonHandler(tk2dButton iButton)
	{
		StatsModel.instance.LogEvent("CLICKED_OPTIONS_CLOSE_BUTTON");

		// With the test buttons flagged as shown, this tap only clears the flag and the panel
		// stays; the next tap destroys it. The event is logged either way.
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
		StatsModel.instance.LogEvent("CLICKED_OPTIONS_CLOSE_BUTTON");

		// Same rule as the close button: the test flag takes one tap before the panel can be
		// destroyed.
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
		StatsModel.instance.LogEvent("CLICKED_LANGUAGE_BUTTON");

		// Each press instantiates another copy of the language panel prefab.
		GameObject languageGO = (GameObject) Instantiate(languagePanel);
		languageGO.name = "LanguagePanel";
		SoundManager.PlaySound(SoundEnum.ButtonClick, gameObject, true);	
	}
	
	void PushNotificationButtonHandler(tk2dButton iButton)
	{
		StatsModel.instance.LogEvent("CLICKED_NOTIFICATION_BUTTON");

		// The visible label decides the direction.
		if(pushButtonText.IsVisible())
		{
			GameModel.allowNotification = true;
			PlayerPrefs.SetInt("Push", 1);
			
			pushButtonText.Hide(true);
			pushButtonText2.Hide(false);
			pushNotificationOffSprite.renderer.enabled = false;

		}
		else
		{
			GameModel.allowNotification = false;
			PlayerPrefs.SetInt("Push", 0);
			
			pushButtonText.Hide(false);
			pushButtonText2.Hide(true);
			pushNotificationOffSprite.renderer.enabled = true;

		}
		
		pushButtonText.ScaleFont();
	}
	
	void MoreGamesButtonHandler(tk2dButton iButton)
	{
		StatsModel.instance.LogEvent("CLICKED_MORE_GAMES_BUTTON");

		AdsModel.instance.OpenMoreGamesLink();
	}

	void CloseLanguageButtonHandler(tk2dButton iButton)
	{
		StatsModel.instance.LogEvent("CLICKED_LANGUAGE_BUTTON_CLOSE");

		SoundManager.PlaySound(SoundEnum.ButtonClick, gameObject, true);	
	}
	
	void FlagButtonHandler(tk2dButton iButton)
	{
		SoundManager.PlaySound(SoundEnum.ButtonClick, gameObject, true);	
		
		// Each flag sets its language, logs the change and
		// returns. A button that matches none only plays the click.
		if(iButton == flagUSAButton)
		{
			GameModel.language = Language.EN;
			

			StatsModel.instance.LogEvent("CHANGED_LANGUAGE_TO_EN");
			
			return;
		}
		
		if(iButton == flagChinaButton)
		{
			// The logged name ends in CN while the language set is ZH.
			GameModel.language = Language.ZH;
			
			StatsModel.instance.LogEvent("CHANGED_LANGUAGE_TO_CN");
			
			return;
		}
		
		if(iButton == flagHongKongButton)
		{
			// The Hong Kong flag selects Language.TW, and the event name follows TW.
			GameModel.language = Language.TW;

			StatsModel.instance.LogEvent("CHANGED_LANGUAGE_TO_TW");
			
			return;
		}
		
		if(iButton == flagJapanButton)
		{
			GameModel.language = Language.JA;

			StatsModel.instance.LogEvent("CHANGED_LANGUAGE_TO_JA");
			
			return;
		}
		
		if(iButton == flagKoreaButton)
		{
			GameModel.language = Language.KO;

			StatsModel.instance.LogEvent("CHANGED_LANGUAGE_TO_KO");
			
			return;
		}
		
		if(iButton == flagFranceButton)
		{
			GameModel.language = Language.FR;

			StatsModel.instance.LogEvent("CHANGED_LANGUAGE_TO_FR");

			return;
		}
		
		if(iButton == flagItalyButton)
		{
			GameModel.language = Language.IT;
			
			StatsModel.instance.LogEvent("CHANGED_LANGUAGE_TO_IT");

			return;
		}
		
		if(iButton == flagGermanyButton)
		{
			GameModel.language = Language.DE;
			
			StatsModel.instance.LogEvent("CHANGED_LANGUAGE_TO_DE");

			return;
		}
		
		if(iButton == flagSpainButton)
		{
			GameModel.language = Language.ES;
			
			StatsModel.instance.LogEvent("CHANGED_LANGUAGE_TO_ES");
			return;
		}
		
		if(iButton == flagNorwayButton)
		{
			GameModel.language = Language.NO;

			StatsModel.instance.LogEvent("CHANGED_LANGUAGE_TO_NO");
			
			return;
		}
		
		if(iButton == flagSwedenButton)
		{
			GameModel.language = Language.SE;
			
			StatsModel.instance.LogEvent("CHANGED_LANGUAGE_TO_SE");
			
			return;
		}
		
		if(iButton == flagDenmarkButton)
		{
			GameModel.language = Language.DK;
			
			StatsModel.instance.LogEvent("CHANGED_LANGUAGE_TO_DK");
			
			return;
		}
		
		if(iButton == flagTurkeyButton)
		{
			GameModel.language = Language.TR;
			
			StatsModel.instance.LogEvent("CHANGED_LANGUAGE_TO_TR");
			return;
		}
		
		if(iButton == flagRussiaButton)
		{
			GameModel.language = Language.RU;
			
			StatsModel.instance.LogEvent("CHANGED_LANGUAGE_TO_RU");

			return;
		}
		
		if(iButton == flagDutchButton)
		{
			GameModel.language = Language.NL;
			
			StatsModel.instance.LogEvent("CHANGED_LANGUAGE_TO_NL");
			
			return;
		}
	}
	
	void OnDestroy()
	{
		// Unhooks the language handler so a destroyed panel is not called on later language
		// changes.
		GameModel.changedLanguageDelegate -= UpdateLanguage;
	}
	
	/// <summary>
	/// Puts the panel's texts in the language, each in that language's font, and keeps the language
	/// for the next launch.
	/// </summary>
	void UpdateLanguage(Language iLanguage)
	{
		// Stored as the enum's int value under "Language". Every language change made while this
		// panel exists is therefore saved.
		PlayerPrefs.SetInt("Language", (int)iLanguage);
		panelTitle.Text = Localization.Localize("OPTION_PANEL_TITLE");
		rateButtonText.Text = Localization.Localize("OPTION_PANEL_RATE");
		rateButtonText2.Text = Localization.Localize("OPTION_PANEL_RATE_CONFIRM");
		pushButtonText.Text = Localization.Localize("OPTION_PANEL_PUSH_OFF");
		pushButtonText2.Text = Localization.Localize("OPTION_PANEL_PUSH_ON");

		FontModel fontModel = GameModel.instance.fontModel;
		// Each label pair gets the same font setter, so whichever label of the pair is visible
		// matches the other.
		fontModel.SetOptionPanelTitleFont(panelTitle);
		fontModel.SetOptionPanelRateTextFont(rateButtonText);
		fontModel.SetOptionPanelRateTextFont(rateButtonText2);
		fontModel.SetOptionPanelPushNotificationTextFont(pushButtonText);
		fontModel.SetOptionPanelPushNotificationTextFont(pushButtonText2);
	}
}
