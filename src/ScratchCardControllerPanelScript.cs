/*
 * Runs the scratch-card screen: it decides whether the player is waiting on the free-card timer,
 * shows the countdown, prices the buy button in diamonds, and takes the player back to the menu
 * scene on close. Its state is kept in currentState, currentScratch, selectedCard and
 * canBuyMoreScratches, together with the player's saved scratchCardLeft and
 * scratchCardNextCardTime. Update redraws the timer and price every frame. The buy handler
 * takes one of two paths: it starts the cooldown and opens a card after a one-second coroutine, or
 * it uses a stored card or pays diamonds. BeginNewScratchCard picks which of three cards comes to
 * the front and lays the others out around it, then DoOneScratch locks the buttons and plays the
 * container animation. When a card reports it is finished, the next-card buttons are switched back
 * on one frame later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class ScratchCardControllerPanelScript : MonoBehaviour
{
	/// <summary>
	/// Seconds between starting the buy button's MoveFromBottom animation and MoveButtonInComplete,
	/// which turns on the button's trail and refreshes its price.
	/// </summary>
	private const float MOVE_SCRATCH_BUTTON_IN_DELAY = 0.8f;

	public GameObject		scratchCardsPrefab;
		
	public tk2dButton		nextCardButton;
	public StarTrailScript	nextCardButtonTrail;
	public tk2dSprite		nextCardButtonSprite;
	public tk2dButton		nextCardArrowButton;
	public tk2dButton		buyScratchButton;
	public StarTrailScript	buyScratchButtonTrail;
	public GHSpriteText		timerText;
	public GameObject		timerGO;
	public GHSpriteText		buyButtonText;
	public GameObject		buyPriceInfo;
	public GHSpriteText		buyPriceText;
	public GameObject		bigCloseButton;
	public tk2dButton		buyTicketScratchButton;
	public tk2dButton		closeButton;
	
	/// <summary>
	/// Indexed by selectedCard, which BeginNewScratchCard sets to 0, 1 or 2, so at least three
	/// cards are expected here.
	/// </summary>
	public ScratchCardPanelScript []	scratchCards;
	
	public SpriteText	newCardText;
		
	/// <summary>
	/// Counts the scratches in the current run. It is set back to 0 on the stored-card or diamond
	/// path and raised by one on the timer path. When it reaches 3, GetNextCard hides the buy
	/// button and moves on to the next card.
	/// </summary>
	private int 		currentScratch;
	/// <summary>
	/// True only if no stored cards were left at Start. While it is true and the next-card time
	/// lies in the future, Update shows the countdown.
	/// </summary>
	private bool 		canBuyMoreScratches;
	private int			selectedCard;	// -1 means next card
	/// <summary>
	/// Spacing that is multiplied by each card's distance from selectedCard in BeginNewScratchCard.
	/// At 0, every card sits at x 0.
	/// </summary>
	private static float CARD_X_OFFSET = 0;
	
	public GameObject	buyCardButtonDiamondSpriteGO;		
		
	/// <summary>
	/// The yes/no panel that AskToBuyTicket creates; the No handler sets it back to null.
	/// </summary>
	private PanelScript	buyTicketPanelScript;

	/// <summary>
	/// Phases of the screen. Update only moves between WaitingForTimer and CanBuyCard; the handlers
	/// set the other values.
	/// </summary>
	private enum CardState
	{
		CanBuyCard,
		Animating,
		ScratchingCard,
		WaitingForTimer,
		WaitingWhileBuyingIAP,
		CardDoneScratching
	}
	
	private CardState currentState;
	private float BUTTON_OUT_Y;
	private float BUTTON_IN_Y;
	
	private enum TutorialType
	{
		None,
		BuyNewCard,
		BuyNewScratch
	}
	
	/// <summary>
	/// Presses counted by BuyTicketScratchButtonDownHandler. At 5, the buy-card tutorial flag is
	/// reset.
	/// </summary>
	private int		buyTicketScratchButtonDownCount;
	/// <summary>
	/// While this is true, the next down or held event is used up once instead of counting or
	/// prompting.
	/// </summary>
	private bool	buyTicketTutorialJustShown;
	
    //---------------------------------------------------------------------------------------------------
    private void Start()
    {
		GameModel.changedLanguageDelegate	+= UpdateLanguage;
		Init();
		foreach (ScratchCardPanelScript scratchCard in scratchCards)
			scratchCard.gameObject.SetActiveRecursively(false);
		
		// The timer-based free card is offered only when no cards are stored.
		if (GameModel.instance.playerModel.playerInfo.scratchCardLeft == 0)
		{
			canBuyMoreScratches = true;
		}
		else
		{
			canBuyMoreScratches = false;
		}
        
        StatsModel.instance.LogEvent("SCRATCH_OFF_GAME_START");
		
		MoveScratchButtonIn();
    }
    
    //---------------------------------------------------------------------------------------------------
    private void OnDestroy()
    {
        GameModel.changedLanguageDelegate	-= UpdateLanguage;
    }
	
    //---------------------------------------------------------------------------------------------------
	private void MoveScratchButtonIn()
	{
		{
			RefreshBuyButtonPrice();
		}
		
		buyScratchButton.gameObject.animation.Play("MoveFromBottom");
		// Invoke is called by method name. Update calls CancelInvoke every frame while the
		// cooldown runs, so MoveButtonInComplete does not fire in that case.
		Invoke("MoveButtonInComplete", MOVE_SCRATCH_BUTTON_IN_DELAY);
	}
	
	void MoveButtonInComplete()
	{
		buyScratchButtonTrail.force = true;
		RefreshBuyButtonPrice();
	}

    //---------------------------------------------------------------------------------------------------
	private void Update()
	{
		// The countdown is shown only while the cooldown lies in the future and the timer path is
		// still open.
		if (GameModel.instance.playerModel.playerInfo.scratchCardNextCardTime > System.DateTime.UtcNow && canBuyMoreScratches)
		{
			// Cancels every pending Invoke on this behaviour, including MoveButtonInComplete.
			CancelInvoke();
			
			double timeUntilNextCard = (GameModel.instance.playerModel.playerInfo.scratchCardNextCardTime - System.DateTime.UtcNow).TotalSeconds;

			// Over an hour left, the time is shown as total minutes and seconds. For example,
			// 3725.5 s gives 3725 / 60 = 62 and 3725.5 % 60 = 5.5, shown as "62:05.50".
			if (timeUntilNextCard > 60.0 * 60.0)
			{
				timerText.text = string.Format("{0:00}:{1:00.00}",
   					(int)timeUntilNextCard / 60, timeUntilNextCard % 60);
			}
			else
			{
				// Under an hour, TimeSpan's own format is used. For example, 125.25 s shows as
				// "00:02:05.2500000".
				timerText.text = System.TimeSpan.FromSeconds(timeUntilNextCard).ToString();
			}
			
			currentState = CardState.WaitingForTimer;
		}
		else
		{
			// Once the cooldown has passed, the screen returns from waiting to being able to buy a
			// card.
			if (currentState == CardState.WaitingForTimer)
			{
				currentState = CardState.CanBuyCard;	
			}
		}
		
		// Runs every frame, so the price colours follow the diamond balance as it changes.
		RefreshBuyButtonPrice();
	}
	
	private	void RefreshBuyButtonPrice()
	{
		// With a stored card there is no price to show: the next-card button turns green and
		// selectedCard is set to -1.
		if (GameModel.instance.playerModel.playerInfo.scratchCardLeft > 0)
		{
			selectedCard = -1;
			
			SetNextCardButtonEnabled(true);
		}
		else
		{
			// The cost is the first of the server's scratch card costs.
			int	costForScratch = GameModel.instance.serverVars.scratchCardCosts[0];
			
			// Once the free card's time has come, the button offers it instead of a price.
			buyButtonText.text = canBuyMoreScratches && currentState != CardState.WaitingForTimer ? Localization.Localize("SCRATCH_FREE") : costForScratch.ToString();
			
			SetNextCardButtonEnabled(false);
			
			// The diamond icon and the price text both turn red when the balance cannot cover the
			// cost.
			bool hasEnoughDiamonds = GameModel.instance.playerModel.playerInfo.diamonds >= costForScratch;
			
			buyCardButtonDiamondSpriteGO.GetComponent<tk2dSprite>().color = 
				hasEnoughDiamonds ? Color.white : Color.red;
			
			buyButtonText.realColor = 
				hasEnoughDiamonds ? Color.white : Color.red;
		}
	}
	
    //---------------------------------------------------------------------------------------------------
	private void CloseButtonHandler(tk2dButton iButton)
	{
		currentState = CardState.Animating;
        
        StatsModel.instance.LogEvent("SCRATCH_OFF_GAME_QUIT");
		
		ExitScratchCardGame();
	}
	
	private void ExitScratchCardGame()
	{
		HelpAndFacebook.HelpAndFacebookInstance.FacebookShareRefreshContext(HelpAndFacebook.FacebookShareContext.SCRATCH_CARD);
		
		// The screen closes, which leaves the player on the menu.
		Destroy(gameObject);
	}
	
	private void ClosePanelYesHandler(PanelScript iPanelScript)
	{
		ExitScratchCardGame();
	}
	
	/// <summary>
	/// Turns the trail on and the sprite green when enabled; turns the trail off, the sprite grey
	/// and the tint red when disabled.
	/// </summary>
	private void SetNextCardButtonEnabled(bool iEnable)
	{
		if (iEnable)
		{
			nextCardButtonTrail.particleSystem.enableEmission = true;
			nextCardButtonSprite.SetSprite("GreenButton");
		}
		else
		{
			nextCardButtonTrail.particleSystem.enableEmission = false;
			nextCardButtonSprite.SetSprite("GreyButton");
		}
		
		nextCardButtonSprite.color = iEnable ? Color.white : Color.red;
	}
		
	/// <summary>
	/// selectedCard must hold a card index here, since GetNextCard(false) uses it to index
	/// scratchCards directly.
	/// </summary>
	private void MoveButtonIn(tk2dButton iButton)
	{
		StartCoroutine(GetNextCard(false));
	}
		
	private void MoveButtonOut(tk2dButton iButton)
	{
		// Turning off the tapped button's collider keeps further taps from reaching it while the
		// card changes.
		iButton.collider.enabled = false;
		TextOut();
		StartCoroutine(GetNextCard(true));
	}
	
	/// <summary>
	/// The next-card path waits 0.2 s and begins a new card. The other path shows the selected card
	/// and starts scratching on it. Both then check whether the third scratch has been reached.
	/// </summary>
	IEnumerator GetNextCard(bool iIsNextCardButton)
	{
		if (iIsNextCardButton)
		{
			yield return new WaitForSeconds(0.2f);
			
			BeginNewScratchCard();			
		}
		else
		{			
			currentState = CardState.ScratchingCard;

			// The card is shown, its pads start, then its prizes are laid out and scratching begins.
			ScratchCardPanelScript scratchCard = scratchCards[selectedCard];
			scratchCard.gameObject.SetActiveRecursively(true);
			yield return 0;
			scratchCard.SetupCard();
			scratchCard.StartScratching();
		}
		
		// After the third scratch, the buy button is disabled and hidden. After two end-of-frame
		// waits, the container move-out runs as if the next-card button had been pressed.
		if (currentScratch == 3)
		{
			buyScratchButton.enabled = false;
			buyScratchButton.collider.enabled = false;
			buyScratchButtonTrail.particleSystem.enableEmission = false;
			buyScratchButton.gameObject.SetActiveRecursively(false);
			
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
			
			NextCardButtonHandler(nextCardButton);
		}
	}
	
	/// <summary>
	/// iButton is ignored; this only plays MoveContainerOut on this object.
	/// </summary>
	private void NextCardButtonHandler(tk2dButton iButton)
	{
		// Scale back to normal
		gameObject.animation.Play("MoveContainerOut");
	}
	
	private void SlideAnimationDone(EZAnimation iAnimation)
	{
		currentState = CardState.Animating;
		
		gameObject.animation.Play("MoveContainerIn");
	}
	
	/// <summary>
	/// When canBuyMoreScratches is false, the run restarts at scratch 0 and either a stored card is
	/// used or diamonds are paid. When it is true, the free timer card is taken.
	/// </summary>
	private void BuyScratchButtonHandler(tk2dButton iButton)
	{
		// The free card waits for its time.
		if (!canBuyMoreScratches || currentState == CardState.WaitingForTimer)
		{
			currentScratch = 0;
			
			if (GameModel.instance.playerModel.playerInfo.scratchCardLeft > 0)
			{
				GameModel.instance.playerModel.playerInfo.scratchCardLeft -= 1;
				BeginNewScratchCard();
			}
			else
			{
				// Too few diamonds buy no card.
				if (GameModel.instance.playerModel.playerInfo.diamonds < GameModel.instance.serverVars.scratchCardCosts[0])
					return;
				GameModel.instance.playerModel.SpendDiamonds(GameModel.instance.serverVars.scratchCardCosts[0]);
	
				tk2dAnimatedSprite buyCardSprite = buyScratchButton.GetComponent<tk2dAnimatedSprite>();
				buyCardSprite.Play();
				// When the buy animation clip ends, it goes back to its first frame instead of
				// holding its last.
				buyCardSprite.animationCompleteDelegate = delegate(tk2dAnimatedSprite iAnimatedSprite, int iClipId) {
					iAnimatedSprite.StopAndResetFrame();
				}; 
				
				RefreshBuyButtonPrice();

				GameModel.instance.playerModel.playerInfo.scratchCardLeft += 1;
			}
		}
		else
		{
			canBuyMoreScratches = false;
			// TimeSpan(days, hours, minutes, seconds), so a newCardMinutes of 30 puts the next
			// free card 30 minutes from now.
			GameModel.instance.playerModel.playerInfo.scratchCardNextCardTime = System.DateTime.UtcNow + new System.TimeSpan(0, 0, GameModel.instance.serverVars.newCardMinutes, 0);
			currentState = CardState.ScratchingCard;

			++currentScratch;

			StartCoroutine(BuyIAP());
		}
	}

	/// <summary>
	/// Sends a currency update, turns off the buy button's own star trail, and holds the state at
	/// WaitingWhileBuyingIAP for one second. It then begins the card and turns the trail back on.
	/// </summary>
	IEnumerator	BuyIAP()
	{
		StarTrailScript starTrailScript = buyScratchButton.GetComponent<StarTrailScript>();
		starTrailScript.particleSystem.enableEmission = false;
		currentState = CardState.WaitingWhileBuyingIAP;
		
		yield return new WaitForSeconds(1.0f);
			
		currentState = CardState.ScratchingCard;

		BeginNewScratchCard();
		
		starTrailScript.particleSystem.enableEmission = true;
	}
	
	/// <summary>
	/// Picks the front card from currentScratch, moves the cards into place, hides the buy button
	/// and starts the scratch.
	/// </summary>
	private void BeginNewScratchCard()
	{
		SetNextCardButtonEnabled(false);
		
		switch (currentScratch)
		{
		case 0:
			// The integer Random.Range has an exclusive upper bound, so this gives 0, 1 or 2.
			selectedCard = UnityEngine.Random.Range(0, 3);
			
			bigCloseButton.SetActiveRecursively(true);
			bigCloseButton.GetComponent<tk2dButton>().enabled = false;
			bigCloseButton.GetComponent<tk2dButton>().collider.enabled = false;
				
			newCardText.color = Color.yellow;
			newCardText.transform.localScale = Vector3.one;
			newCardText.transform.localPosition = new Vector3(283, -159, -50);				
		break;
		case 1:
			// If the previous card was 0, this picks 1 or 2; otherwise it picks 0 or 1.
			selectedCard = selectedCard == 0 ? UnityEngine.Random.Range(1, 3) : UnityEngine.Random.Range(0, 2);
				
			newCardText.color = Color.white;
			newCardText.transform.localScale = Vector3.one * 0.7f;
			newCardText.transform.localPosition = new Vector3(265, -148, -50);	
		break;
		case 2:
			// If the previous card was 2, this picks 0 or 1; otherwise it picks 2.
			selectedCard = selectedCard == 2 ? UnityEngine.Random.Range(0, 2) : 2;
				
			newCardText.color = Color.white;
			newCardText.transform.localScale = Vector3.one * 0.7f;
			newCardText.transform.localPosition = new Vector3(265, -148, -50);	
		break;
		default:
			selectedCard = 1;				
		break;
		}
		
		// Each card goes to x = CARD_X_OFFSET × (index − selectedCard) and y 44, keeping its z.
		// With an offset of 300 and selectedCard 1, cards 0 to 2 land at x −300, 0 and 300.
		for (int count = 0; count < scratchCards.Length; ++count)
		{
			scratchCards[count].transform.localPosition = 
				new Vector3(CARD_X_OFFSET * (count - selectedCard), 44, 
				scratchCards[count].transform.localPosition.z);						
		}
		
		currentState = CardState.CanBuyCard;
		
		// Move Buy New Scratch Button Off Screen
		buyScratchButton.gameObject.animation.Play("MoveOffScreen");
		DoOneScratch();
	}
	
	private void DoOneScratch()
	{
		// Before the third scratch, both close buttons lose their colliders, so the player cannot
		// leave while a card is being scratched.
		if (currentScratch != 3)
		{
			bigCloseButton.GetComponent<tk2dButton>().collider.enabled = false;
			closeButton.collider.enabled = false;
		}

		{
			// The front card's own child button is switched off, if it has one.
			tk2dButton thisButton = scratchCards[selectedCard].GetComponentInChildren<tk2dButton>();
			if (thisButton)
			{
				thisButton.enabled = false;
				thisButton.collider.enabled = false;
			}
		}
			
		// Scale Up; when the container is out, the card comes in.
		gameObject.animation.Play("MoveContainerOut");
		MoveButtonIn(null);
	}
	
	private void RequestRewardSuccessfulHander(Dictionary<string, object> iResult, object iSenderID)
	{
	}

	private void RequestRewardFailedfulHander(string iErrorCode, string iErrorMessage, Dictionary<string, object> iResult, object iSenderID)
	{
	}
	
	/// <summary>
	/// Every press marks the buy-card tutorial as skipped; five counted presses clear that mark
	/// again.
	/// </summary>
	private void BuyTicketScratchButtonDownHandler(tk2dButton iButton)
	{
		GameModel.instance.playerModel.playerInfo.ftuxSkipBuyCard = true;
		
		if (buyTicketTutorialJustShown)
		{
			buyTicketTutorialJustShown = false;
		}
		else
		{
			++buyTicketScratchButtonDownCount;
			
			if (buyTicketScratchButtonDownCount >= 5)
			{
				ResetBuyTicketTutorial();	
			}
		}
	}
	
	/// <summary>
	/// A hold opens the purchase prompt, unless the tutorial was just shown, in which case the flag
	/// is only cleared.
	/// </summary>
	private void BuyTicketScratchButtonHeldHandler(tk2dButton iButton)
	{
		if (buyTicketTutorialJustShown)
		{
			buyTicketTutorialJustShown = false;
		}
		else
		{
			AskToBuyTicket();	
		}
	}
	
	private void ResetBuyTicketTutorial()
	{
		GameModel.instance.playerModel.playerInfo.ftuxSkipBuyCard = false;
	}
	
	private void AskToBuyTicket()
	{
		int	costForScratch = GameModel.instance.serverVars.scratchCardCosts[0];
			
		// Builds the localized question with the current diamond cost. Yes leads to the same
		// purchase path as the buy button.
		buyTicketPanelScript = HUD.instance.panelModel.ShowAlertPanel("", Localization.Localize("buy_extra_scratch_card") + "\n" + 
			Localization.Localize("cost") + costForScratch.ToString() + " " + Localization.Localize("diamonds"),
			Localization.Localize("yes_button"), BuyTicketPanelScriptYesHandler, 
			Localization.Localize("no_button"), BuyTicketPanelScriptNoHandler
			);
	}
	
	private void BuyTicketPanelScriptYesHandler(PanelScript iPanelScript)
	{
		BuyScratchButtonHandler(null);
	}
	
	private void BuyTicketPanelScriptNoHandler(PanelScript iPanelScript)
	{
		buyTicketPanelScript = null;
	}

	private void FinishedScratchCard(ScratchCardPanelScript iScratchCard)
	{
		StartCoroutine(DoFinishedScratchCard());
	}

	IEnumerator DoFinishedScratchCard()
	{
		// Yielding 0 waits one frame before the next-card and close buttons are turned back on.
		yield return 0;
		
		nextCardButtonTrail.particleSystem.enableEmission = true;
		nextCardButton.enabled = true;
		nextCardButton.collider.enabled = true;
			
		nextCardArrowButton.enabled = true;
		nextCardArrowButton.collider.enabled = true;
		
		// The card is paid, so the player may leave again.
		closeButton.collider.enabled = true;
		bigCloseButton.GetComponent<tk2dButton>().enabled = true;
		bigCloseButton.GetComponent<tk2dButton>().collider.enabled = true;
	
		GameModel.instance.playerModel.playerInfo.ftuxSkipBuyCard = true;
		
		currentState = CardState.CardDoneScratching;
	}

	private void UpdateLanguage( Language iLanguage )
	{
		// Runs Init again so the panel's texts follow a language change.
		Init();
	}

	/// <summary>
	/// Puts the texts in the current language and has each card report when it is done.
	/// </summary>
	private void Init()
	{
		newCardText.Text = Localization.Localize("SCRATCH_NEW_CARD");
		foreach (ScratchCardPanelScript scratchCard in scratchCards)
			scratchCard.scratchCardFinishedCallback = FinishedScratchCard;
	}

	/// <summary>
	/// The new-card text shrinks away; the next card sets its size again.
	/// </summary>
	private void TextOut()
	{
		iTween.ScaleTo(newCardText.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.2f));
	}
}
