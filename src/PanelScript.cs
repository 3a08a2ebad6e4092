/*
 * Base dialog with yes, no, small close and big close buttons. Awake caches the transform and
 * hooks all four buttons, and OnDestroy unhooks them. Each handler calls its delegate, when one is
 * set, before destroying anything. Yes and no play the click and destroy the panel when
 * pressButtonDestroyPanel is set, and the small close always destroys it. The big close plays no
 * sound and destroys the panel only when bigCloseButtonNeedToDestroyPanel is set. Handlers and
 * layout helpers are virtual so subclasses can override them.
 */
using UnityEngine;

public class PanelScript : MonoBehaviour
{
	/// <summary>
	/// Border width in pixels. SetTextMaxWidth subtracts half of it from the background width.
	/// </summary>
	private float PANEL_TEXT_BORDER_SIZE								= 75.0f;
	/// <summary>
	/// Pixels per unit, used to turn a pixel width into the text's maxWidth.
	/// </summary>
	private float PIXEL_TO_UNITY_UNIT_RATIO							= 32f;
	private float defaultButtonZ;

	public delegate void YesButtonDelegate(PanelScript iPanelScript);
	
	public delegate void NoButtonDelegate(PanelScript iPanelScript);
	
	public delegate void CloseButtonDelegate(PanelScript iPanelScript);
	
	public delegate void BackgroundCloseButtonDelegate(PanelScript iPanelScript);

	public delegate void CheckBoxButtonDelegate(bool iValue);

	public tk2dButton yesButton;

	public tk2dButton noButton;
	
	public tk2dButton smallCloseButton;
		
	public tk2dButton bigCloseButton;
	
	public SpriteText bigTitle;
	public SpriteText title;
	
	public SpriteText description;

	public SpriteText yesButtonText;

	public SpriteText noButtonText;

	public BoxCollider doNotCloseCollider;

	public tk2dSlicedSprite backgroundSprite;
	
	public Transform theTransform;

	public bool playClickSound = true;
	public bool pressButtonDestroyPanel = true;
	public bool bigCloseButtonNeedToDestroyPanel = false;

	public YesButtonDelegate yesButtonDelegate;
	public NoButtonDelegate noButtonDelegate;
	public CloseButtonDelegate closeButtonDelegate;
	public BackgroundCloseButtonDelegate backgroundCloseButtonDelegate;
	public CheckBoxButtonDelegate checkBoxButtonDelegate;

	public object parameter1;
	public object parameter2;
	public object parameter3;

	protected virtual void Awake()
	{	
		theTransform = transform;
		yesButton.OnClick += YesButtonHandler;
		noButton.OnClick += NoButtonHandler;
		smallCloseButton.OnClick += SmallCloseButtonHandler;
		bigCloseButton.OnClick += BigCloseButtonHandler;
	}

	// Use this for initialization
	protected virtual void Start()
	{

	}

	// Update is called once per frame
	protected virtual void Update()
	{
		
	}

	void OnDestroy()
	{
		yesButton.OnClick -= YesButtonHandler;
		noButton.OnClick -= NoButtonHandler;
		smallCloseButton.OnClick -= SmallCloseButtonHandler;
		bigCloseButton.OnClick -= BigCloseButtonHandler;
	}
	
	public void SetYesButtonText(string iString)
	{
		yesButtonText.Text = iString;
	}
	
	public void SetNoButtonText(string iString)
	{
		noButtonText.Text = iString;
	}
	
	public void HideSmallCloseButton()
	{
		smallCloseButton.gameObject.SetActive(false);
	}
	
	protected virtual void SetGOToNewLocation(
		GameObject iGO,
		Vector2 iOldBackgroundSizeInPixels,
		Vector2 iNewBackgroundSizeInPixels
	)
	{
		// basically retain relative position, and this works regardless of whether or not we are scaling up or down
		// derivation!! split the boundary into two parts: the left edge (negative) and the right edge (plus),
		// lets figure out the percent, and then calculate the new line item's x position
		float percentOfTheWay = (iGO.transform.localPosition.x + (iOldBackgroundSizeInPixels.x / 2)) / iOldBackgroundSizeInPixels.x;
		iGO.transform.localPosition = new Vector3(
			(-(iNewBackgroundSizeInPixels.x / 2)) + (percentOfTheWay * iNewBackgroundSizeInPixels.x),
			iGO.transform.localPosition.y,
			iGO.transform.localPosition.z
		);
	}
	
	protected virtual void SetTextMaxWidth(SpriteText iText, Vector2 iNewBackgroundSize)
	{
		// For a 400-pixel background this gives (400 - 37.5) / 32 = 11.328125.
		iText.maxWidth = (iNewBackgroundSize.x - (PANEL_TEXT_BORDER_SIZE / 2f)) / PIXEL_TO_UNITY_UNIT_RATIO;
	}
	
	public void SetBigTitle(string iString)
	{
		bigTitle.Text = iString;
	}
	
	public void SetTitle(string iString)
	{
		title.Text = iString;
	}
	
	public void SetDescription(string iDescription)
	{
		description.Text = iDescription;
		description.ScaleFont();
	}
	
	public void ShowSmallCloseButton(bool iShow)
	{
		smallCloseButton.gameObject.SetActive(iShow);
	}
	
	public void HideNoButton()
	{
		// The label is hidden and input deactivated, but the button object itself stays active.
		noButtonText.Hide(true);
		noButton.SetInputDeactivated(true);
	}
	
	public void SetTitleAlignCenter()
	{
		title.TextAlign = TextAlignment.Center;
	}
	
	public void SetDescriptionAlignCenter()
	{
		description.TextAlign = TextAlignment.Center;
	}
	
	protected virtual void YesButtonHandler(tk2dButton iButton)
	{
		PlayClickSound();
		// The delegate runs before the destroy, so it can still read the panel and its parameter
		// fields.
		if(yesButtonDelegate != null)
			yesButtonDelegate(this);
		if(pressButtonDestroyPanel)
			Destroy(gameObject);
	}
	
	protected virtual void NoButtonHandler(tk2dButton iButton)
	{
		PlayClickSound();
		if(noButtonDelegate != null)
			noButtonDelegate(this);
		if(pressButtonDestroyPanel)
			Destroy(gameObject);
	}
	
	protected virtual void SmallCloseButtonHandler(tk2dButton iButton)
	{
		PlayClickSound();
		if(closeButtonDelegate != null)
			closeButtonDelegate(this);
		Destroy(gameObject);
	}
	
	protected virtual void BigCloseButtonHandler(tk2dButton iButton)
	{
		// Unlike the other three handlers, this one plays no click sound.
		if(backgroundCloseButtonDelegate != null)
			backgroundCloseButtonDelegate(this);
		if(bigCloseButtonNeedToDestroyPanel)
			Destroy(gameObject);
	}

	private void PlayClickSound()
	{
		if(playClickSound)
			SoundManager.PlaySound(SoundEnum.ButtonClick, gameObject, true);
	}
}
