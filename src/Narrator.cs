using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// put this on the HUD GO because it belongs to the HUD system

public class Narrator : MonoBehaviour
{
	/// <summary>
	/// Narrator for the HUD: queues localized hint text into a speech bubble, slides the boss head
	/// in, and runs the tutorial highlights (blocker, arrow, layer swaps).
	/// </summary>
	public HUD hud;
	public tk2dSlicedSprite bubbleSprite;
	public tk2dButton bubbleButton;
	public SpriteText bubbleText;
	public GameObject bubbleGO;
	public tk2dSpriteAnimator bossHeadAnimation;
	public GameObject tutorialBlockerPrefab;
	public GameObject tutorialArrowPrefab;
	public float fadeInTime;
	public float fadeOutTime;
	private float normalZ;
	private float inFrontZ;
	private float highlightZ;
	private float bottomY;
	public float normalY;
	public float narratorX;
	public float maxTimeMessageStay;
	private NarratorMessageID[] messagesThatAppearBottomScreen;
	private List<NarratorMessageID> narratorMessages;
	private NarratorMessageID currentMessage;
	private Queue<string> textMessages;
	private bool isShowingIcon;
	private bool isShowingBubble;
	private float messageStayTimer;
	private bool closeImmunity;
	private float hideThisHelperTime;
	private float hideThisHelperTimer;
	private bool doHideThis;
	private GameObject highlightedObject;
	private GameObject tutorialBlocker;
	private GameObject tutorialArrow;
	private Timing.Timer tutorialArrowTimer;
	private bool primeWorkshopTutorial;
	private bool highlightingNewBossIcon;
	private bool highlightingEditWeaponIcon;
	
	private bool hasPressedResetButton;
	private bool hasPressedOpenButton;
	
	private bool hasPressedScratchCardButton;
	private bool isDoingScratchTutorial;
	private bool highlightingScratchCardIcon;
	
	private GameObject[] dropItems;
	
	public bool hasStartedWorkshopTutorial;
	public bool isDoingWorkshopTutorial;

	private bool alreadyCreatedOneWater;
	private bool hasOpenedMenuMultiplier;
	private bool isDoingMultiplierTutorial;

	// Use this for initialization
	void Start()
	{
		// Both fade times take the length of whatever state layer 0 is in at Start, so they are
		// always equal.
		fadeInTime = bubbleGO.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;
		fadeOutTime = bubbleGO.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;

		textMessages = new Queue<string>();
		narratorMessages = GameModel.instance.narratorModel.GetShowableMessages();
		normalY = transform.localPosition.y;
		normalZ = transform.localPosition.z;
		// Offsets from the narrator's own z. With normalZ 0, inFrontZ is -5 and highlightZ is -10.
		// Highlighted objects go to inFrontZ so the narrator does not cover them.
		inFrontZ = normalZ - 5;
		highlightZ = normalZ - 10;
		// bottomY sits 30 units below normalY. With normalY 160 it is 130.
		bottomY = normalY - 30f;
		// Each page starts the stay timer full; it counts down only while the bubble is showing.
		messageStayTimer = maxTimeMessageStay;
		closeImmunity = false;
		hideThisHelperTimer = 0;
		hasStartedWorkshopTutorial = false;

		updateXPDelegate(0f, "", false, false);

		// The intro sequence runs only in a new game.
		if(GameModel.instance.isNewGame) DoIntroTutorialSequence();

		// The bubble stays hidden until the first message is shown.
		bubbleGO.SetActive(false);

		// this is a bit wasteful since we are comparing every single message to this list. Change it to a dictionary in the case we need a lot of these
		messagesThatAppearBottomScreen = new NarratorMessageID[]{
			NarratorMessageID.BossInMarketAnnouncement,
			NarratorMessageID.WeaponInMarketAnnouncement,
			NarratorMessageID.BossCollectedAnnouncement,
			NarratorMessageID.WeaponCollectedAnnouncement
		};

		bubbleButton.OnClick += speechBubbleButtonDelegate;
		hud.openMenuButton.OnClick += hudMenuOpenedDelegate;
		
		
		SetFont();
	}

	// Update is called once per frame
	void Update()
	{
		// A page whose time is up goes on to the next page, or closes the bubble, as a tap does.
		if(
			isShowingBubble &&
			messageStayTimer <= 0
		)
		{
			speechBubbleButtonDelegate(bubbleButton);
		}
		
		// A flag set from outside becomes isDoingWorkshopTutorial on the next Update.
		// SpawnItemsDelegateHandler then treats the next spawn as the end of the workshop
		// tutorial.
		if(hasStartedWorkshopTutorial)
		{
			hasStartedWorkshopTutorial = false;
			isDoingWorkshopTutorial = true;
		}



		// this is the timer of the current message on the screen
		if(isShowingBubble)
			messageStayTimer -= Time.deltaTime;

		if(doHideThis)
		{
			// HideThis only arms this countdown. The whole narrator object is deactivated here
			// once hideThisHelperTime has passed.
			hideThisHelperTimer += Time.deltaTime;

			if(hideThisHelperTimer >= hideThisHelperTime)
			{
				hideThisHelperTimer = 0;
				doHideThis = false;
				// The bubble and the face are gone, so the next message slides them in again, and the
				// menu button the bubble covered comes back.
				isShowingBubble = false;
				isShowingIcon = false;
				hud.openMenuButton.gameObject.SetActive(!HUD.isMainMenuOpen);
				gameObject.SetActive(false);
			}
		}

		// DoWorkshopTutorial(true) sets this flag. The joystick highlight, with blocker and arrow,
		// then happens on the next Update.
		if(primeWorkshopTutorial)
		{
			HighlightObject(hud.dpadJoystick.gameObject, true, true);
			primeWorkshopTutorial = false;

			if(hud.hasAssignedWeaponToWorkshop)
			{
				hud.openWeaponCustomizationMenuButton.OnClick -= bubbleButton.FireOnClick;
			}
		}

		// check to see if the user is browsing the boss market. If so, remove pulse
		MainMenuScript mainMenu = hud.mainMenuGO.GetComponent<MainMenuScript>();

		// The component may be missing, so each check tests mainMenu first. A pulse is
		// dropped as soon as the matching panel has been opened.
		if(highlightingNewBossIcon)
		{
			if(mainMenu && mainMenu.hasOpenBossPanel)
			{
				UnHighlightNewBossIcon();
			}
		}

		if(highlightingEditWeaponIcon)
		{
			if(mainMenu && mainMenu.hasOpenWeaponCustomizationPanel)
			{
				UnHighlightWeaponCustomizationIcon();
			}
		}
		
		if(highlightingScratchCardIcon)
		{
			if(mainMenu && mainMenu.hasOpenScratchCardPanel)
			{
				UnHighlightScratchCardIcon();
			}
		}
	}

	/// <summary>
	/// Tapping the bubble shows the next queued text. When the queue is empty it closes through
	/// hud.rightWay.Decline().
	/// </summary>
	private void speechBubbleButtonDelegate(tk2dButton iSender)
	{
		if(textMessages.Count == 0)
		{
			HideThis(0f);
		}
		else
		{
			setTextToNextMessage();
		}
	}

	/// <summary>
	/// Opening the HUD menu throws away any text still waiting in the queue.
	/// </summary>
	private void hudMenuOpenedDelegate(tk2dButton iSender)
	{
		clearAllMessages();
	}

	private void ChangedLanguageHandler(Language iLanguage)
	{

	}

	// this method is called by HUD when the player is collecting a new weapon
	public void PlayWeaponCollectedMessage(WeaponID weaponID)
	{
		// Each weapon maps to its own collected message. Unknown ids log a warning and fall back
		// to the NewsPaper message.
		switch(weaponID)
		{
			case WeaponID.NewsPaper:
			{
				PlayMessage(NarratorMessageID.WeaponCollected_NewsPaper);
			}
			break;

			case WeaponID.Laser:
			{
				PlayMessage(NarratorMessageID.WeaponCollected_Laser);
			}
			break;

			case WeaponID.Magnet:
			{
				PlayMessage(NarratorMessageID.WeaponCollected_Magnet);
			}
			break;

			case WeaponID.Fan:
			{
				PlayMessage(NarratorMessageID.WeaponCollected_Fan);
			}
			break;

			case WeaponID.Rebel:
			{
				PlayMessage(NarratorMessageID.WeaponCollected_Rebel);
			}
			break;

			case WeaponID.Boomerang:
			{
				PlayMessage(NarratorMessageID.WeaponCollected_Boomerang);
			}
			break;

			case WeaponID.Sushi:
			{
				PlayMessage(NarratorMessageID.WeaponCollected_Sushi);
			}
			break;

			default:
			{
				Debug.LogWarning("Narrator::PlayWeaponCollectedMessage weaponId unsupported: " + weaponID);

				PlayMessage(NarratorMessageID.WeaponCollected_NewsPaper);
			}
			break;
		}
	}

	public void PlayMessage(NarratorMessageID messageID)
	{
		// Ids not present in narratorMessages are ignored. AlertNotEnoughMoney is accepted but
		// queues nothing.
		if(narratorMessages.Contains(messageID))
		{
			switch(messageID)
			{
			case  NarratorMessageID.Intro_JoystickAppear:
			{
				AddMessageToQueue(NarratorMessageID.Intro_JoystickAppear);
				break;
			}
			case  NarratorMessageID.Intro_JoystickAppearClickToDie:
			{
				AddMessageToQueue(NarratorMessageID.Intro_JoystickAppearClickToDie);
				break;
			}
			case  NarratorMessageID.Intro_GoToMenuAndBuyWorkshop:
			{
				AddMessageToQueue(NarratorMessageID.Intro_GoToMenuAndBuyWorkshop);
				break;
			}
			case  NarratorMessageID.Intro_DeathIsPermanent:
			{
				AddMessageToQueue(NarratorMessageID.Intro_DeathIsPermanent);
				break;
			}
			case  NarratorMessageID.Intro_AnotherBoss:
			{
				AddMessageToQueue(NarratorMessageID.Intro_AnotherBoss);
				break;
			}
			case  NarratorMessageID.Intro_WorkshopIsYourBestWeapon:
			{
				AddMessageToQueue(NarratorMessageID.Intro_WorkshopIsYourBestWeapon);
				break;
			}
			case  NarratorMessageID.Intro_RelaxAndWaitNow:
			{
				AddMessageToQueue(NarratorMessageID.Intro_RelaxAndWaitNow);
				break;
			}
			case  NarratorMessageID.AlertNotEnoughMoney:
			{

				break;
			}
			case  NarratorMessageID.BossCollectedAnnouncement:
			{
				// Chinese gets only the first part of the announcement. Every other language also
				// gets the continuation as a second queued page.
				if(GameModel.language == Language.ZH)
				{
					AddMessageToQueue(NarratorMessageID.BossCollectedAnnouncement);
				}
				else
				{
					AddMessageToQueue(NarratorMessageID.BossCollectedAnnouncement);
					AddMessageToQueue(NarratorMessageID.BossCollectedAnnouncementCont);					
				}
				break;
			}
			case NarratorMessageID.HotPotBossInfo_01:
			{
				AddMessageToQueue(NarratorMessageID.HotPotBossInfo_01);
				break;
			}
			default:
			{
				AddMessageToQueue(messageID);
				break;
			}
			}
		}
	}

	/// <summary>
	/// Raw text shows at once when no bubble is up or the bubble is closing; otherwise it waits as
	/// the next page, shown on the next bubble tap.
	/// </summary>
	public void PlayMessage(string text)
	{
		textMessages.Enqueue(text);
		if(!isShowingBubble || doHideThis)
			setTextToNextMessage();
	}

	public void RemoveMessage(NarratorMessageID messageID)
	{
		narratorMessages.Remove(messageID);
	}

	private void AddMessageToQueue(NarratorMessageID messageID)
	{
		// currentMessage is updated even when closeImmunity blocks the text. showIcon and
		// showSpeechBubble read it for their exceptions.
		currentMessage = messageID;

		if(!closeImmunity)
		{
			// The message's text in the game's language, counted as shown; a message shown its
			// maximum number of times is played no more.
			string text = GameModel.instance.narratorModel.ShowMessage(messageID);
			if(!GameModel.instance.narratorModel.GetShowableMessages().Contains(messageID))
				RemoveMessage(messageID);

			PlayMessage(text);

			// closeImmunity is cleared 0.1 s later. Until then, further id messages queue no text.
			Timing.instance.AddTimer(0.1f, delegate {
				closeImmunity = false;
			});
		}
	}

	private void setTextToNextMessage()
	{
		if(textMessages.Count > 0)
		{
			// The narrator object may have been turned off by HideThis, so it is reactivated
			// before any text is set, and a close still waiting for the next Update is called off.
			gameObject.SetActive(true);
			doHideThis = false;
			messageStayTimer = maxTimeMessageStay;
			// grab the first element off the queue
			string iString = textMessages.Dequeue();
			// wordwrap it and set the text
			SpriteText newWordWrappedText = bubbleText.GetComponent<SpriteText>();
			newWordWrappedText.maxWidth = 16;
			newWordWrappedText.Text = iString;
			// Width follows whether the raw string has explicit line breaks. "A\nB" keeps 16,
			// while a single-line string widens to 22.
			newWordWrappedText.maxWidth = iString.Split('\n').Length > 1 ? 16 : 22;
            
            newWordWrappedText.ScaleFont();
            
			// show the face and the bubble
			showIcon();
			showSpeechBubble();
		}
	}

	private void showIcon()
	{
		// if the boss icon is currently shown and we got a new message, blink the icon for
		// feedback for the player
		if (
			isShowingIcon &&
			currentMessage != NarratorMessageID.Intro_JoystickAppear &&
			currentMessage != NarratorMessageID.Intro_JoystickAppearClickToDie &&
			currentMessage != NarratorMessageID.Intro_GoToMenuAndBuyWorkshop &&
			currentMessage != NarratorMessageID.IHaveAnIdea
			)
		{
			Timing timing = Timing.instance;
			
			timing.AddTimer(0.4f, delegate
			{
				bossHeadAnimation.gameObject.SetActive(false);
				timing.AddTimer(0.3f, delegate
				{
					bossHeadAnimation.gameObject.SetActive(true);
				});
			});
		}

		// if the boss icon does not currently appear, then lets animate it into the screen
		if(!isShowingIcon)
		{
			isShowingIcon = true;

			// Any running tween on the head is stopped first so two moves do not fight over it.
			iTween.Stop(bossHeadAnimation.gameObject);

			// copy the hash and use it
			Hashtable hash = new Hashtable();
			hash["islocal"] = true;
			hash["time"] = fadeInTime;
			hash["y"] = normalY;
			// iTween calls showIconComplete by name on this GameObject when the slide ends.
			hash["oncomplete"] = "showIconComplete";
			hash["oncompletetarget"] = gameObject;
		
			iTween.MoveTo(
				bossHeadAnimation.gameObject,
				hash
			);
		}
	}

	private void showSpeechBubble()
	{
		// With the new art there is no icon anymore, just a speech bubble that tweens into the screen
		if(!isShowingBubble && currentMessage != NarratorMessageID.IHaveAnIdea)
		{
			isShowingBubble = true;
			
			// copy the hash and use it
			Hashtable hash = new Hashtable();
			hash["islocal"] = true;
			hash["time"] = fadeInTime;
			hash["x"] = narratorX;

			// setTextToNextMessage has already dequeued the current text. This clear drops
			// everything queued behind it when the bubble first opens.
			clearAllMessages();
		
			// The HUD menu button stays hidden while the bubble is up.
			hud.openMenuButton.gameObject.SetActive(false);
			bubbleGO.SetActive(true);
		}
	}

	private void HideThis(float time)
	{
		hideThisHelperTime = time;
		doHideThis = true;
	}

	private void HighlightObject(GameObject objectToHighlight)
	{
		HighlightObject(objectToHighlight, false, false);
	}

	private void HighlightObject(GameObject objectToHighlight, bool blockBackground, bool useArrow)
	{
		HighlightObject(objectToHighlight, blockBackground, useArrow, false, Vector3.zero);
	}

	private void HighlightObject(GameObject objectToHighlight, bool blockBackground, bool useArrow, bool dontChangeZ, Vector3 additionalArrowOffset)
	{
		// only do one highlight at a time
		unhighlightAll();
		
		if(highlightingNewBossIcon)
		{
			hud.openBossCustomizationMenuButton.gameObject.layer = LayerMask.NameToLayer("HUD");
			highlightingNewBossIcon = false;
		}
		
		if(highlightingEditWeaponIcon)
		{
			hud.openWeaponCustomizationMenuButton.gameObject.layer = LayerMask.NameToLayer("HUD");
			highlightingEditWeaponIcon = false;
		}

		if(highlightingScratchCardIcon)
		{
			hud.scratchCardButton.gameObject.layer = LayerMask.NameToLayer("HUD");
			highlightingScratchCardIcon = false;
		}

		// if the arrow was showing then tween it away
		if(tutorialArrow != null)
		{
			Hashtable hash = new Hashtable();
			hash["isLocal"] = true;
			hash["time"] = 0.3f;
			hash["alpha"] = 0;
			hash["oncomplete"] = "DestoryMe";
		
			iTween.ValueTo(
				tutorialArrow,
				hash
			);
		}

		if(blockBackground)
		{
			tutorialBlocker = GameObject.Instantiate(tutorialBlockerPrefab) as GameObject;
		}

		Vector3 oldLocalScale = objectToHighlight.transform.localScale;

		// tween the object to focus
		objectToHighlight.transform.parent = hud.transform.parent;
		objectToHighlight.transform.localScale = oldLocalScale;

		// this line's purpose is for it not to be occluded by the narrator because we bring it forward in the z axis
		// but this messes up the arrows and the highlights because we pull them forward in z axis too
		if(!dontChangeZ)
			objectToHighlight.transform.localPosition = new Vector3(objectToHighlight.transform.localPosition.x, objectToHighlight.transform.localPosition.y, inFrontZ);

		highlightedObject = objectToHighlight;

		if(useArrow)
		{
			// The arrow appears 0.3 s after the highlight, unless the highlight is undone first.
			tutorialArrowTimer = Timing.instance.AddTimer(0.3f, () => UseArrowNow(additionalArrowOffset));
		}
	}

	private void UseArrowNow(Vector3 additionalArrowOffset)
	{
		// The arrow is parented to the highlighted object; unhighlightAll calls off this delayed call,
		// so highlightedObject is still the object the arrow was asked for.
		tutorialArrow = GameObject.Instantiate(tutorialArrowPrefab) as GameObject;	
		tutorialArrow.transform.parent = highlightedObject.transform;

		tk2dSpriteAnimator[] spriteAnims = tutorialArrow.GetComponentsInChildren<tk2dSpriteAnimator>();

		foreach(tk2dSpriteAnimator spriteAnim  in spriteAnims)
		{
			// Play starts each sprite animation on the spawn frame.
			spriteAnim.Play();
		}

		// Base offset is 110 up and 5 nearer the camera, plus additionalArrowOffset. A (60, 110)
		// extra makes the total (60, 220, -5).
		tutorialArrow.transform.localPosition = highlightedObject.transform.localPosition + new Vector3(0f, 110f, -5f) + additionalArrowOffset;
	}

	/// <summary>
	/// Undoes every highlight: icon layers back to "HUD", joystick tutorial hooks removed, blocker
	/// and arrow destroyed, an arrow still to come called off, object returned under hud at normalZ.
	/// </summary>
	private void unhighlightAll()
	{	
		if(highlightingScratchCardIcon)
		{
			hud.scratchCardButton.gameObject.layer = LayerMask.NameToLayer("HUD");
			UnHighlightScratchCardIcon();
		}
		
		if(highlightingNewBossIcon)
		{
			hud.openBossCustomizationMenuButton.gameObject.layer = LayerMask.NameToLayer("HUD");
			UnHighlightNewBossIcon();
		}
		
		if(highlightingEditWeaponIcon)
		{
			hud.openWeaponCustomizationMenuButton.gameObject.layer = LayerMask.NameToLayer("HUD");
			UnHighlightWeaponCustomizationIcon();
		}

		// dirty. but if the joystick was highlighted lets remove the delegate for it
		if(highlightedObject == hud.dpadJoystick.gameObject)
		{
			Joystick joystick = highlightedObject.GetComponent<Joystick>();

			joystick.OnPress -= bubbleButton.FireOnClick;
			joystick.OnRelease -= bubbleButton.FireOnClick;
		}

		if(tutorialBlocker != null)
		{
			Destroy(tutorialBlocker);
			tutorialBlocker = null;
		}

		if(tutorialArrowTimer != null)
			tutorialArrowTimer.Cancel();

		if(tutorialArrow != null)
		{
			// Destroy is deferred to the end of the frame. Deactivating first hides the arrow at
			// once.
			tutorialArrow.SetActive(false);	
			Destroy(tutorialArrow);
			tutorialArrow = null;
		}

		if(highlightedObject != null)
		{
			// tween the object back to original location
			highlightedObject.transform.parent = hud.transform;
			highlightedObject.transform.localPosition = new Vector3(highlightedObject.transform.localPosition.x, highlightedObject.transform.localPosition.y, normalZ);
			highlightedObject = null;
		}
	}

	// This helper is used when low priority messages start to overlap and become a problem,
	// for example heal messages that occur right after new title messages.
	// The messages in between are cleared so that the player does not get annoyed and feel
	// like this is game spam 
	private void clearAllMessages()
	{
		textMessages.Clear();
	}
	
	private void updateXPDelegate(float iXP, string OldRank, bool iHasLeveledUp, bool iHasNewRank)
	{

	}

	/// <summary>
	/// First-launch intro. Joystick press and release act as bubble taps, and the reset button then
	/// the HUD button are walked through one after the other.
	/// </summary>
	public void DoIntroTutorialSequence()
	{
		// move reset and open buttons onto the screen but right next to the joystick
		hud.heartMenuButton.transform.localPosition = new Vector3(375, 160, normalZ);
		hud.openMenuButton.transform.localPosition = new Vector3(200, 160, normalZ);
		
		HighlightObject(hud.heartMenuButton.gameObject);

		Joystick joystick = hud.dpadJoystick.GetComponent<Joystick>();

		joystick.OnPress += bubbleButton.FireOnClick;
		joystick.OnRelease += bubbleButton.FireOnClick;

		// Each of these handlers removes itself when it fires, so every step runs once; the menu
		// button's step comes after the heart button's.
		hud.heartMenuButton.OnClick += introTutorialResetButtonDelegate;
	}
	
	public void DoReviveTutorial()
	{
		HighlightObject(hud.heartMenuButton.gameObject, false, true, false, new Vector3(0f, 0f, 0f));
	}
	
	public void DoMultiplierTutorialSequence()
	{

		// make it so when they press the hud button that the tutorial tooltips go away

		hud.openMenuButton.OnClick += introMultiplierOpenButtonDelegate;
		bubbleButton.OnClick += introMultiplierOpenButtonDelegate;
		
		// The intro death timer is cancelled only if it is still running, and the intro tutorial
		// is flagged as over.
		if(!hud.introTutorialDeathTimer.isCancelled)
		{
			hud.introTutorialDeathTimer.Cancel();
			hud.isDoingIntroTutorial = false;
		}
		
		isDoingMultiplierTutorial = true;

		HighlightObject(hud.multiplierBar.gameObject);
	}

	public void HighlightNewBossIcon()
	{	
		highlightingNewBossIcon = true;
		// The "Enemy" layer is what marks an icon as highlighted here. Unhighlighting always puts
		// it back on "HUD".
		hud.openBossCustomizationMenuButton.gameObject.layer = LayerMask.NameToLayer("Enemy");
	}

	public void UnHighlightNewBossIcon()
	{
		hud.openBossCustomizationMenuButton.gameObject.layer = LayerMask.NameToLayer("HUD");
		highlightingNewBossIcon = false;
	}
	
	public void CheckAndHighlightWeaponCustomizationIcon()
	{
		// The customization icon is pointed at only after the first water and before the
		// multiplier menu has been opened.
		if(!hasOpenedMenuMultiplier && alreadyCreatedOneWater)
		{
			HighlightObject(hud.openWeaponCustomizationMenuButton.gameObject, false, true, false, new Vector3(60, 110f));
			highlightingEditWeaponIcon = true;
			hud.openWeaponCustomizationMenuButton.gameObject.layer = LayerMask.NameToLayer("Enemy");
		}
	}
	
	public void UnHighlightWeaponCustomizationIcon()
	{
		hud.openWeaponCustomizationMenuButton.gameObject.layer = LayerMask.NameToLayer("HUD");
		highlightingEditWeaponIcon = false;
	}

	public void DoWorkshopTutorial(bool waitTillNextDeath)
	{
		// true defers the highlight to the next Update through primeWorkshopTutorial.
		if(waitTillNextDeath)
		{
			primeWorkshopTutorial = true;
		}
		else
		{
			HighlightObject(hud.dpadJoystick.gameObject, true, true);
		}
	}

	private void introTutorialResetButtonDelegate(tk2dButton iSender)
	{
		hud.heartMenuButton.OnClick -= introTutorialResetButtonDelegate;
		hud.openMenuButton.OnClick += introTutorialHudOpenButtonDelegate;

		hasPressedResetButton = true;

		HighlightObject(hud.openMenuButton.gameObject, false, false);

		bubbleButton.FireOnClick();
	}

	private void introTutorialHudOpenButtonDelegate(tk2dButton iSender)
	{
		hud.openMenuButton.OnClick -= introTutorialHudOpenButtonDelegate;

		hasPressedOpenButton = true;

		unhighlightAll();

		bubbleButton.FireOnClick();

		// The next step runs one frame after this click, not inside it.
		Timing.instance.AddFrameTimer(

			1 , () => {
			// need to first check the tutorial memory so the game wont freeze
			if(!GameModel.instance.narratorModel.hasReallyClickedOnMarketNew)
			{
				hud.CloseMainMenu();
				CheckAndHighlightScratchCardIcon();

			}

			else if(!GameModel.instance.narratorModel.hasReallyClickedOnFindWeapons)
			{
				if(GameModel.instance.narratorModel.hasFinishedScratchTutorial)
				{
					hud.CloseMainMenu();
				}
				
				CheckAndHighlightWeaponCustomizationIcon();
			}
		});


	}
	
	private void DoScratchCardTutorial()
	{
		Timing.instance.AddTimer(
			3f, () => {
				// "{1}" in the localized text is replaced by "10000".
				string[] descPattern = {"{1}"};
				FixedValues values1 = new FixedValues();

				values1.Values = new string[1];
				values1.Values[0] = "10000";

				// Two taps advance past, or close, whatever bubble is up before the scratch text
				// is queued.
				bubbleButton.FireOnClick();
				bubbleButton.FireOnClick();
				PlayMessage(Localization.Localize("SCRATCH_BEGINNERS_LUCK_1").Replace(descPattern[0], values1.Values[0]));

				hud.rightWay.SetYesButtonText(Localization.Localize("SCRATCH_BEGINNERS_LUCK_BUTTON"));
				hud.rightWay.yesButtonDelegate = delegate(PanelScript iPanelScript){ hud.rightWay.SetYesButtonText(Localization.Localize("SCRATCH_OK_BUTTON")); };
				hud.itemGotPanels.closeButtonDelegate = delegate(PanelScript iPanelScript){ PlayMessage(Localization.Localize("SCRATCH_BEGINNERS_LUCK_2")); };
			}
		);
	}
	
	
	private void ScratchCardButtonHelper(tk2dButton scratchButton)
	{
		// One-shot: the handler removes itself before doing anything.
		hud.scratchCardButton.OnClick -= ScratchCardButtonHelper;
		
		HighlightObject(scratchButton.gameObject, true, false);
		
		Timing.instance.AddFrameTimer(
			2, () => {
				// Two frames pass before this runs, so the button or Timing may already be gone.
				if(Timing.instance == null || scratchButton == null)
				{
					return;
				}
				
				Vector3 originalLocalPos = scratchButton.gameObject.transform.localPosition;
				Vector3 replacementLocalPos = new Vector3(75, 0f, -100f);
				
				scratchButton.gameObject.transform.localPosition = replacementLocalPos;
				
				tutorialBlocker.transform.position = new Vector3(0.02f, 0f, 100);
				tutorialBlocker.transform.localScale = new Vector3(0.98f, 1f, 40f);

				hud.mouseArrow.SetActive(false);
				hud.tapTarget.SetActive(true);
				
				hud.tapTarget.transform.parent = scratchButton.transform;
				hud.tapTarget.transform.localPosition = Vector3.zero;
				
				tk2dSpriteAnimator[] spriteAnims = hud.tapTarget.GetComponentsInChildren<tk2dSpriteAnimator>();
				
				foreach(tk2dSpriteAnimator spriteAnim  in spriteAnims)
				{
					spriteAnim.Play();
				}
				
				// Leaving the scratch screen by either close button gives the icon back its place and
				// undoes the highlight; the handler goes with the screen.
				tk2dButton.ButtonHandlerDelegate leaveScratchScreen = (tk2dButton iSender) =>
				{
					hud.tapTarget.transform.parent = transform;
					scratchButton.gameObject.transform.localPosition = originalLocalPos;
					
					unhighlightAll();
				};
				ScratchCardControllerPanelScript scratchScreen = FindObjectOfType<ScratchCardControllerPanelScript>();
				scratchScreen.closeButton.OnClick += leaveScratchScreen;
				scratchScreen.bigCloseButton.GetComponent<tk2dButton>().OnClick += leaveScratchScreen;
				
				DoScratchCardTutorial();
			});
	}

	/// <summary>
	/// Points the arrow at the scratch card icon; its next press starts the scratch card tutorial.
	/// </summary>
	public void CheckAndHighlightScratchCardIcon()
	{
		HighlightObject(hud.scratchCardButton.gameObject, false, true, false, Vector3.zero);
		highlightingScratchCardIcon = true;
		hud.scratchCardButton.gameObject.layer = LayerMask.NameToLayer("Enemy");
		hud.scratchCardButton.OnClick += ScratchCardButtonHelper;
	}
	
	public void UnHighlightScratchCardIcon()
	{
		hud.scratchCardButton.gameObject.layer = LayerMask.NameToLayer("HUD");
		highlightingScratchCardIcon = false;
	}

	/// <summary>
	/// Reacts to drop spawns: a funds drop ends the multiplier tutorial with a hint 2 s later, and
	/// a health drop plays the revive message.
	/// </summary>
	private void SpawnItemsDelegateHandler(GameObject original, GameObject spawner)
	{
		if(spawner != null && spawner.GetComponent<StageDropItemScript>() != null && spawner.GetComponent<StageDropItemScript>().iRewardType == RewardID.COINS)
		{
			if(isDoingMultiplierTutorial)
			{
				Timing.instance.AddTimer(2f, () => PlayMessage(NarratorMessageID.IntroMultiplierTutorial_3));
				isDoingMultiplierTutorial = false;
			}
		}
		
		else if(spawner != null && spawner.GetComponent<StageDropItemScript>() != null && spawner.GetComponent<StageDropItemScript>().iRewardType == RewardID.HEARTS)
		{
			PlayMessage(NarratorMessageID.Intro_ReviveMessage);
		}

		// Any spawn ends the workshop tutorial. Only a weapon-part drop gets the two setup
		// messages.
		if(isDoingWorkshopTutorial)
		{
			isDoingWorkshopTutorial = false;

			if(spawner != null && spawner.GetComponent<StageDropItemWeaponPartScript>() != null)
			{
				PlayMessage(NarratorMessageID.Intro_WorkshopSetUp_03);
				PlayMessage(NarratorMessageID.Intro_WorkshopSetUp_04);
			}
			else
			{
				hud.ShowHeartButton();
			}

			unhighlightAll();
		}
	}

	private void introMultiplierOpenButtonDelegate(tk2dButton iSender)
	{
		hasOpenedMenuMultiplier = true;

		HighlightObject(hud.mainMenuGO, false, false);

		// Both subscriptions from DoMultiplierTutorialSequence are removed, so a second press does
		// nothing.
		hud.openMenuButton.OnClick -= introMultiplierOpenButtonDelegate;
		bubbleButton.OnClick -= introMultiplierOpenButtonDelegate;
	}
	
	void SetFont()
	{
        bubbleText.ScaleFont();

	}
}
