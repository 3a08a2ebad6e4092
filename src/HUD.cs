/*
 * Central main-menu HUD component. It holds the HUD camera, the panel model, and the roots of the
 * main, weapon customization and boss customization menus. It also holds the stats bar, player
 * rank and multiplier bar, and every tk2dButton and text on the overlay. Menu state is static: a
 * private sharedInstance plus isMainMenuOpen, isWeaponCustomizationMenuOpen,
 * isBossCustomizationMenuOpen and isShowingWorkshop, whose setters are private so only HUD changes
 * them. Listeners subscribe to the static mainMenuStateChangedDelegate, whose one argument is a
 * bool named iIsMenuOpen. Menus open and close through button handlers that receive the pressed
 * tk2dButton, or through the public Open and Close methods.
 */
using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// The ONLY script that handles the HUD on the main menu and buttons within it
/// and calls on to other menu scripts and their instances.  Delegations are set
/// and called at initiation and closing time respectively.
/// </summary>
public class HUD : MonoBehaviour
{
    public delegate void MainMenuStateChangedDelegate(bool iIsMenuOpen);
    
	/// <summary>
	/// general variables
	/// </summary>
	private static HUD sharedInstance;
	public static HUD instance
	{
		get { return sharedInstance; }
	}
    
	public PanelModel panelModel;
    public Camera hudCamera;
    
	/// <summary>
	/// Attach a reference
	/// </summary>
	public GameObject mainMenuGO;
	/// <summary>
	/// Submenu and bar roots, each a GameObject of its own so it can be switched on or off as a
	/// whole.
	/// </summary>
	public GameObject weaponCustomizationMenuGO;
	public GameObject bossCustomizationMenuGO;
	public GameObject statsBarGO;
	public GameObject playerRankGO;
	public GameObject multiplierBar;

	public Narrator narrator;

    /// <summary>
    /// Menu items Button
    /// </summary>
    public tk2dButton openMenuButton;
    /// <summary>
    /// Opening and closing the main menu use two separate buttons rather than one toggle.
    /// </summary>
    public tk2dButton closeMenuButton;
	public tk2dButton openBossCustomizationMenuButton;
    public tk2dButton openWeaponCustomizationMenuButton;
    
    /// <summary>
    /// HUD items Button
    /// </summary>
    public tk2dButton heartMenuButton;
	public tk2dButton optionButton;
	public tk2dButton objectiveButton;
	/// <summary>
	/// The only non-button in this group: a sprite marking a finished objective, paired with
	/// ShowCompleteIcon, which takes the ObjectiveID, and HideCompleteIcon.
	/// </summary>
	public tk2dBaseSprite objectiveCompleteIcon;
	public tk2dButton everyplayButton;
	public tk2dButton replayButton;
	/// <summary>
	/// Text fields sit next to the button they label: replayText with replayButton, freeCoinText
	/// and freeCoinAmountText with freeCoinButton.
	/// </summary>
	public SpriteText replayText;
	public tk2dButton instantCrownBossButton;
	public tk2dButton freeCoinButton;
	public tk2dButton scratchCardButton;
	public SpriteText freeCoinText;
	public SpriteText freeCoinAmountText;
    
    /// <summary>
    /// HUD items
    /// </summary>
	public SpriteText coinText, diamondText, heartText;
	public GameObject blackBoxTopGO, blackBoxBottomGO;
    
	/// <summary>
	/// Instantiation of GameObject Prefabs
	/// </summary>
	public GameObject prefabWeaponMenuItem, prefabBossMenuItem, prefabStageMenuItem;

	// New Prefabs
	public GameObject prefabBossMenuItemNew;
	public GameObject prefabBossCustomizationMenuItem;
    public GameObject prefabNewBossPanel;
    public GameObject prefabOptionPanel;
    public GameObject prefabLockedCustomizationPanel;
    public GameObject prefabLevelUpPanel;
    public GameObject prefabScratchCardScreen;

    /// <summary>
    /// What the narrator's tutorials point at and open.
    /// </summary>
    public GameObject dpadJoystick, mouseArrow, tapTarget;
    public PanelScript rightWay, itemGotPanels;
    public bool hasAssignedWeaponToWorkshop;
    public bool isDoingIntroTutorial;
    public Timing.Timer introTutorialDeathTimer;
    /// <summary>
    /// Private flag for the free coin video, false at start.
    /// </summary>
    private bool isShowingFreeCoinVideo = false;

    /// <summary>
    /// Property accessors to reason whether certain menu are open or divert pausing
    /// </summary>
    public MainMenuScript		mainMenu				{	get;		private set;	}
	/// <summary>
	/// The three menu scripts are readable by any holder of the HUD but assigned only inside it.
	/// </summary>
	public WeaponCustomizationMenuScript		weaponCustomizationMenu	{	get;		private set;	}
	public BossCustomizationMenuScript			bossCustomizationMenu	{	get;		private set;	}

	/// <summary>
	/// Static so any script can ask about menu state without a HUD reference; as static
	/// auto-properties they start false until HUD sets them.
	/// </summary>
	public static bool			isMainMenuOpen				{	get;	private set;	}
	public static bool			isWeaponCustomizationMenuOpen	{	get;	private set;	}
	public static bool			isBossCustomizationMenuOpen	{	get;	private set;	}
	public static bool			isShowingWorkshop	{	get;	private set;	}

    /// <summary>
    /// Callbacks to handle the menu state
    /// </summary>
    public static MainMenuStateChangedDelegate mainMenuStateChangedDelegate;

	/// <summary>
	/// At the awake call, we initiate all the other models that are independent,
    /// and we look for the UI of the menu that we saved it as a static as well 
    /// so that we could immediately manipulate the menu and pass in callbacks
	/// </summary>
	private void Awake()
	{
		sharedInstance = this;
		mainMenu = mainMenuGO.GetComponent<MainMenuScript>();
		weaponCustomizationMenu = weaponCustomizationMenuGO.GetComponent<WeaponCustomizationMenuScript>();
		bossCustomizationMenu = bossCustomizationMenuGO.GetComponent<BossCustomizationMenuScript>();
		isMainMenuOpen = false;
		isWeaponCustomizationMenuOpen = false;
		isBossCustomizationMenuOpen = false;
	}

	/// <summary>
	/// We've been implementing function calls that uses delegation,
    /// 
    /// we also find the HUD menu we had saved before hand and call it via the static
    /// reference, for easier manipulation of the menu
	/// </summary>
	private void Start()
	{
		openMenuButton.OnClick += OpenMainMenuButtonHandler;
		closeMenuButton.OnClick += CloseMainMenuButtonHandler;
		heartMenuButton.OnClick += HeartMenuButtonHandler;
		optionButton.OnClick += OptionButtonHandler;
		scratchCardButton.OnClick += ScratchCardButtonHandler;
		openWeaponCustomizationMenuButton.OnClick += OpenWeaponCustomizationMenuButtonHandler;
		freeCoinButton.OnClick += FreeCoinButtonHandler;
		instantCrownBossButton.OnClick += InstantCrownBossButtonHandler;
		everyplayButton.OnClick += EveryplayButtonHandler;
		replayButton.OnClick += OpenReplay;
		objectiveButton.OnClick += ObjectiveButtonHandler;
		PlayerInfo.updateXPDelegate += UpdateXPHandler;
		ObjectiveInfo.completeObjectiveDelegate += ShowCompleteIcon;

		mainMenuGO.SetActive(false);
		weaponCustomizationMenuGO.SetActive(false);
		bossCustomizationMenuGO.SetActive(false);
		closeMenuButton.gameObject.SetActive(false);
		HideCompleteIcon();
		// An objective completed before the last launch still waits to be collected.
		ObjectiveModel objectiveModel = GameModel.instance.objectiveModel;
		foreach (ObjectiveID objective in new ObjectiveID[] { objectiveModel.objectiveA, objectiveModel.objectiveB, objectiveModel.objectiveC })
			if (objective != ObjectiveID.NONE && objectiveModel.GetObjectiveInfo(objective).objectiveState == ObjectiveState.COMPLETED)
				ShowCompleteIcon(objective);
		HideReplayButton();
		HideEveryplayButton();
		HideInstantCrownBossButton();
		HideFreeCoinButton();
		ShowMainMenuButton();
		SetRankText();
	}

	private void OnDestroy()
	{
		PlayerInfo.updateXPDelegate -= UpdateXPHandler;
		ObjectiveInfo.completeObjectiveDelegate -= ShowCompleteIcon;
		if (sharedInstance == this)
			sharedInstance = null;
	}

	/// <summary>
	/// Show the open menu button
	/// </summary>
	public void ShowMainMenuButton()
    {
		openMenuButton.gameObject.SetActive(true);
    }

	/// <summary>
	/// Hide the open menu button
	/// </summary>
	public void HideMainMenuButton()
    {
		openMenuButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Callback from the delegate of the Open Main Menu Button
    /// </summary>
    /// <param name="iButton"></param>
	private void OpenMainMenuButtonHandler( tk2dButton iButton )
	{
		OpenMainMenu();
	}

	/// <summary>
	/// Callback from the tk2dButton
	/// </summary>
	private void OpenMainMenu()
	{
		mainMenuGO.SetActive(true);
		HideMainMenuButton();
		closeMenuButton.gameObject.SetActive(true);
		isMainMenuOpen = true;
		if (mainMenuStateChangedDelegate != null)
			mainMenuStateChangedDelegate(true);
	}

	/// <summary>
	/// Callback manipulation of opening HUDTab
	/// </summary>
	/// <param name="iHudTab"></param>
	public void OpenMainMenuToTab(HUDTab iHudTab)
	{
		OpenMainMenu();
		mainMenu.SelectTab(iHudTab);
	}

	/// <summary>
	/// Callback from the delegate of closing the main menu button
	/// </summary>
	/// <param name="iButton"></param>
	private void CloseMainMenuButtonHandler( tk2dButton iButton )
	{
		CloseMainMenu();
	}

	/// <summary>
	/// Callback from the tk2dButton
	/// </summary>
	public void CloseMainMenu()
	{
		mainMenuGO.SetActive(false);
		closeMenuButton.gameObject.SetActive(false);
		ShowMainMenuButton();
		isMainMenuOpen = false;
		if (mainMenuStateChangedDelegate != null)
			mainMenuStateChangedDelegate(false);
    }

    /// <summary>
    /// Callback from the delegate of the weapon customization button menu
    /// </summary>
    /// <param name="iButton"></param>
	private void OpenWeaponCustomizationMenuButtonHandler( tk2dButton iButton )
	{
		OpenWeaponCustomizationMenu();
	}

	/// <summary>
	/// Callback from the tk2dButton
	/// </summary>
	public void OpenWeaponCustomizationMenu()
    {
		mainMenuGO.SetActive(false);
		weaponCustomizationMenuGO.SetActive(true);
		weaponCustomizationMenu.SwitchWeaponIconTo(GameModel.instance.playerModel.playerInfo.lastSelectedWeapon);
		mainMenu.hasOpenWeaponCustomizationPanel = true;
		isWeaponCustomizationMenuOpen = true;
    }

    /// <summary>
    /// Callback from the delegate of setting the back to main menu button from weapon customization menu
    /// </summary>
    /// <param name="iButton"></param>
	private void CloseWeaponCustomizationMenuButtonHandler( tk2dButton iButton )
	{
	}

	/// <summary>
	/// Callback from the tk2dButton
	/// </summary>
	public void CloseWeaponCustomizationMenu()
    {
		weaponCustomizationMenuGO.SetActive(false);
		mainMenuGO.SetActive(true);
		isWeaponCustomizationMenuOpen = false;
    }

    private void SetEditWeaponButtonActive()
    {
    }

    /// <summary>
    /// Callback from the boss customization menu open button manipulation
    /// </summary>
	public void OpenBossCustomizationMenu()
	{
		mainMenuGO.SetActive(false);
		bossCustomizationMenuGO.SetActive(true);
		isBossCustomizationMenuOpen = true;
		mainMenu.hasOpenBossPanel = true;
		bossCustomizationMenu.InitWhenOpen(GameModel.instance.bossModel.currentSelectedBoss);
	}

    /// <summary>
    /// Callback from the back to main menu button delegate of the boss customization menu
    /// </summary>
    /// <param name="iButton"></param>
	private void CloseBossCustomizationMenuButtonHandler( tk2dButton iButton )
	{
		CloseBossCustomizationMenu();
	}

	/// <summary>
	/// Callback from the tk2dButton
	/// </summary>
	public void CloseBossCustomizationMenu()
	{
		bossCustomizationMenuGO.SetActive(false);
		mainMenuGO.SetActive(true);
		isBossCustomizationMenuOpen = false;
		BossScript boss = BossScript.GetBossObject();
		if (boss != null)
			boss.LoadCustomization(GameModel.instance.bossModel.currentSelectedBoss);
	}

    /// <summary>
    /// For debug use, to turn coin display ON
    /// </summary>
	private void ShowCoinText()
	{
	}

	/// <summary>
	/// For debug use, to turn coin display OFF
	/// </summary>
	private void HideCoinText()
	{
	}

	/// <summary>
	/// For debug use, to turn diamond display ON
	/// </summary>
	private void ShowDiamondText()
	{
	}

	/// <summary>
	/// For debug use, to turn diamond display OFF
	/// </summary>
	private void HideDiamondText()
	{
	}

    /// <summary>
    /// For a temporary display of diamond text
    /// </summary>
    private void ShowDiamondTextBriefly()
    {
    }

    /// <summary>
    /// Obscelete method for multiplier bar
    /// </summary>
    public void ShowMultiplierBar()
    {
		multiplierBar.SetActive(true);
    }

    /// <summary>
    /// Obscelete method for multiplier bar
    /// </summary>
    public void HideMultiplierBar()
    {
		multiplierBar.SetActive(false);
    }

	/// <summary>
	/// Show and animate heart count value display button and text
	/// </summary>
	public void ShowHeartButton()
    {
		heartMenuButton.gameObject.SetActive(true);
		heartText.Hide(false);
    }

	/// <summary>
	/// Hide and stop our animation counting with the heart count display
	/// </summary>
	public void HideHeartButton()
	{
		heartMenuButton.gameObject.SetActive(false);
		heartText.Hide(true);
	}

	// heart button will issue a pop up with Enum Popup 
	/// <summary>
	/// Heart Button Handler to open Frogman; while the boss lies dead, a heart wakes it instead
	/// </summary>
	/// <param name="iButton">The tk2d button.</param>
	private void HeartMenuButtonHandler( tk2dButton iButton )
	{
		BossScript boss = BossScript.GetBossObject();
		if ( boss != null && boss.isDead && GameModel.instance.playerModel.playerInfo.revives > 0 )
		{
			GameModel.instance.playerModel.SpendHearts(1);
			BossHandler.instance.ReviveBoss();
			return;
		}
		PanelScript panel = panelModel.ShowAlertPanel(Localization.Localize("HEART_PANEL_TITLE"),
			string.Format(Localization.Localize("HEART_PANEL_DESCRIPTION"), GHConst.HEARTS_PER_PACK, GHConst.HEART_PACK_DIAMOND_COST),
			Localization.Localize("YES"), BuyHeartYesHandler, Localization.Localize("NO"), null);
		panel.yesButton.GetComponent<BuyButtonScript>().startAnimation();
	}

	private void BuyHeartYesHandler(PanelScript iPanelScript)
	{
		GameModel.instance.playerModel.BuyHeart();
	}
    
    /// <summary>
    /// tk2dButton handlers take the pressed button, the argument tk2d's button events pass.
    /// </summary>
    private void OptionButtonHandler(tk2dButton iButton)
    {
		Instantiate(prefabOptionPanel);
    }

    /// <summary>
    /// The scratch card button opens the scratch card screen as a panel.
    /// </summary>
    private void ScratchCardButtonHandler(tk2dButton iButton)
    {
		Instantiate(prefabScratchCardScreen);
		mainMenu.hasOpenScratchCardPanel = true;
    }

    /// <summary>
    /// Show and hide come in public pairs for each HUD button, so callers can toggle them without
    /// touching the tk2dButton fields.
    /// </summary>
    public void ShowOptionButton()
    {
		optionButton.gameObject.SetActive(true);
    }

    public void HideOptionButton()
    {
		optionButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Takes the ObjectiveID of the completed objective; HideCompleteIcon needs none, since there
    /// is a single icon field for all objectives.
    /// </summary>
    public void ShowCompleteIcon(ObjectiveID iObjectiveID)
    {
		objectiveCompleteIcon.gameObject.SetActive(true);
    }

    public void HideCompleteIcon()
    {
		objectiveCompleteIcon.gameObject.SetActive(false);
    }

    private void ObjectiveButtonHandler(tk2dButton iButton)
    {
		HideCompleteIcon();
		Instantiate(Resources.Load("Prefabs/ObjectivePanel"));
    }

    public void ShowObjectiveButton()
    {
		objectiveButton.gameObject.SetActive(true);
    }

    public void HideObjectiveButton()
    {
		objectiveButton.gameObject.SetActive(false);
    }
    /// <summary>
    /// Everyplay is the gameplay-recording service; its button has public show and hide methods
    /// below, like the replay button.
    /// </summary>
    private void EveryplayButtonHandler(tk2dButton iButton)
    {
		EveryplayManager.OpenEveryplay();
    }

	/// <summary>
	/// Receives the pressed tk2dButton like the other handlers.
	/// </summary>
	private void OpenReplay(tk2dButton iButton)
	{
		EveryplayManager.ShowLastRecording();
	}

	public void ShowReplayButton()
	{
		replayText.Text = Localization.Localize("HUD_REPLAY");
		replayButton.gameObject.SetActive(true);
		replayText.Hide(false);
	}

	public void HideReplayButton()
	{
		replayButton.gameObject.SetActive(false);
		replayText.Hide(true);
	}

	public void ShowEveryplayButton()
    {
		everyplayButton.gameObject.SetActive(true);
    }

    public void HideEveryplayButton()
    {
		everyplayButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Open an empty title small panel that is locked for the player
    /// to continue using it, just a panel notification pops up for the user
    /// </summary>
    public void OpenBuyBossPanel()
    {
		Instantiate(prefabNewBossPanel);
    }

	/// <summary>
	/// Open a small title panel that is locked for the user to
    /// use it and a panel notification pops to inform it
	/// </summary>
	/// <param name="iLevel"></param>
	/// <param name="iDiamondCost"></param>
	public void OpenLockedCustomizationPanel( int iLevel, float iDiamondCost )
	{
		GameModel.showLockedCustomizationPanel = true;
		GameObject panel = (GameObject)Instantiate(prefabLockedCustomizationPanel);
		panel.GetComponent<LockedCustomizationPanelScript>().InitScript(iLevel, iDiamondCost);
	}

	/// <summary>
	/// Show the REVIVE BOSS button when player is on the results screen
	/// </summary>
	public void ShowInstantCrownBossButton()
	{
		instantCrownBossButton.gameObject.SetActive(true);
	}

	/// <summary>
	/// Hide the REVIVE BOSS button when results screen closes or time runs out
	/// </summary>
	public void HideInstantCrownBossButton()
	{
		instantCrownBossButton.gameObject.SetActive(false);
	}
	
	private void InstantCrownBossButtonHandler( tk2dButton iButton )
	{
		HideInstantCrownBossButton();
		GameModel.instance.instantBattleModel.InstantBattleAccepted();
	}

	public void ShowFreeCoinButton()
    {
		freeCoinButton.gameObject.SetActive(true);
		freeCoinText.Hide(false);
		freeCoinAmountText.Hide(false);
    }

    /// <summary>
    /// The public way to hide the free coin button; HideFreeCoinButton below is private to HUD.
    /// </summary>
    public void HideAndIgnoreFreeCoinButton()
    {
		HideFreeCoinButton();
		GameModel.instance.playerModel.playerInfo.inGameFreeRewardIgnoreCount++;
    }
	
	private void HideFreeCoinButton()
	{
		freeCoinButton.gameObject.SetActive(false);
		freeCoinText.Hide(true);
		freeCoinAmountText.Hide(true);
	}

	// open a popup with unity ads as it's being displayed, adding 1 minute to total game time
	private void FreeCoinButtonHandler( tk2dButton iButton )
	{
		HideFreeCoinButton();
		AdsModel.instance.DoInGameFreeReward();
	}

	/// <summary>
	/// iPad-only layout step; UpdateButtonPositionForIpad is the other iPad-specific method.
	/// </summary>
	private void MakeIPadLayout()
	{
	}

	/// <summary>
	/// Withdrawn, stop actively getting from master coins
	/// </summary>
	/// <param name="iCoins"></param>
	private void UpdateCoinsHandler( float iCoins )
	{
	}

	/// <summary>
	/// Withdrawn, stop actively getting from master diamonds
	/// </summary>
	/// <param name="iDiamonds"></param>
	private void UpdateDiamondsHandler( float iDiamonds )
	{
	}

	/// <summary>
	/// Begin animating the heart coin display and text to reflect the new heart total count
	/// </summary>
	/// <param name="iRevives"></param>
	private void UpdateHeartsHandler( int iRevives )
	{
	}

	/// <summary>
	/// For displaying fire and a new rank text and a swipe, in the HUD
	/// </summary>
	/// <param name="iXP"></param>
	/// <param name="oldRank"></param>
	/// <param name="iHasLeveledUp"></param>
	/// <param name="iHasNewRank"></param>
	private void UpdateXPHandler( float iXP, string oldRank, bool iHasLeveledUp, bool iHasNewRank )
	{
		if (!iHasLeveledUp)
			return;

		PlayerInfo player = GameModel.instance.playerModel.playerInfo;
		LevelUpPanelScript levelUpPanel = ((GameObject)Instantiate(prefabLevelUpPanel)).GetComponent<LevelUpPanelScript>();
		levelUpPanel.SetNewLevel(player.level);
		levelUpPanel.SetNewRank(player.rankInfo.GetRankTitle(), oldRank);
		levelUpPanel.SetNewReward((int)player.LevelUpReward(iHasNewRank));
		SetRankText();
	}

	/// <summary>
	/// The player's rank title beside the stats bar.
	/// </summary>
	private void SetRankText()
	{
		playerRankGO.GetComponent<SpriteText>().Text = GameModel.instance.playerModel.playerInfo.rankInfo.GetRankTitle();
	}

	/// <summary>
	/// Very pain-staking, and requires intervention everytime
	/// any thing goes outdated on ipad platform
	/// </summary>
	private void UpdateButtonPositionForIpad()
	{
	}
}
