/*
 * A tappable text field that opens the on-screen keyboard when its button is pressed. Each frame
 * it then copies the keyboard's text into its display, capped at maxCharacterLength, until the
 * keyboard is cancelled or done. Focus and done are reported through the public delegates. SetText
 * keeps the stored text, the shown text and the placeholder in step.
 */
using UnityEngine;

public class InputField : MonoBehaviour
{
	public tk2dButton fieldButton;
	public BoxCollider buttonCollider;
	public GHSpriteText fieldText;
	public GHSpriteText defaultText;
	public tk2dSprite cursorSprite;
	
	// A delegate function to handle when the input field changes state
	public delegate void InputFieldOnFocusDelegate(InputField iInputField);
    public delegate void InputFieldOnDoneDelegate(bool iWasCanceled);
	public delegate void EnterPressedDelegate();

    public bool hasClickedOnce { private set; get; }
    public bool isPassword = false;
	public bool clearInputTextOnClick = false;
	public bool needToMovePanelToTop = false;
	public Transform parentPanelTransform;
    public int maxCharacterLength = int.MaxValue;
	public float touchableHeightBiggerAmount = 0;
	public bool enterCountsAsDoneAndClose = true;
	public bool autoCorrectSpelling = true;

    public InputFieldOnFocusDelegate inputFieldOnFocusDelegate;
    public InputFieldOnDoneDelegate inputFieldOnDoneDelegate;
    public EnterPressedDelegate enterPressedDelegate;

	
	private bool isOnFocus = false;

	/// <summary>
	/// The text as typed; a password field shows it masked.
	/// </summary>
	public string text { private set; get; }
	private TouchScreenKeyboard keyboard;
	
	private void Start()
	{
		fieldButton.OnClick += FieldButtonPressedHandler;
		// This enlarges only the tap area's height, not the visible field.
		buttonCollider.size += new Vector3(0f, touchableHeightBiggerAmount, 0f);
		cursorSprite.gameObject.SetActive(false);
		// The label's starting text becomes the field's initial value.
		SetText(fieldText.Text);
	}
	
	private void Update()
	{
		// keyboard is only set while focused, so this guard keeps Update from reading it
		// otherwise.
		if (!isOnFocus)
			return;

		string typed = keyboard.text;
		// Overlong input is trimmed and written back, so the keyboard's own buffer stays capped
		// too. With a cap of 8, ten typed characters keep the first 8.
		if (typed.Length > maxCharacterLength)
		{
			typed = typed.Substring(0, maxCharacterLength);
			keyboard.text = typed;
		}
		// The label is only rewritten when the text actually changed.
		if (typed != text)
			SetText(typed);
		UpdateCursorPosition();

		// Cancel ends focus and reports it as cancelled. Done goes through EnterPressed, which
		// closes only if enterCountsAsDoneAndClose is set.
		if (keyboard.wasCanceled)
			SetUnfocus(true);
		else if (keyboard.done)
			EnterPressed();
	}
	
	
	private void OnDestroy()
	{
		fieldButton.OnClick -= FieldButtonPressedHandler;
		if (keyboard != null)
			keyboard.active = false;
	}
	
	/* 
	 * Button Handler function
	 */
	private void FieldButtonPressedHandler(tk2dButton iButton)
	{
		hasClickedOnce = true;
		if (clearInputTextOnClick)
			ClearText();
		SetFocus();
	}

    public void SetText(string iText)
    {
		text = iText;
		// A password field shows one asterisk per character, so "abc" displays as "***".
		fieldText.Text = isPassword ? new string('*', iText.Length) : iText;
		// The placeholder is hidden while there is any text.
		defaultText.Hide(iText.Length > 0);
    }
	
	public void ClearText()
	{
		SetText("");
    }
    /* 
     * Call this function when user presses enter
     */
    public void EnterPressed()
    {
		if (enterPressedDelegate != null)
			enterPressedDelegate();
		if (enterCountsAsDoneAndClose)
			SetUnfocus(false);
    }

    public void SetUnfocus(bool iWasCanceled)
    {
		isOnFocus = false;
		if (keyboard != null)
			keyboard.active = false;
		// With focus off and the keyboard dropped, Update returns at once.
		keyboard = null;
		cursorSprite.gameObject.SetActive(false);
		if (inputFieldOnDoneDelegate != null)
			inputFieldOnDoneDelegate(iWasCanceled);
    }

    public void SetFocus()
    {
		isOnFocus = true;
		// The keyboard opens with the current text, single-line, with autocorrect as configured
		// and secure input for passwords.
		keyboard = TouchScreenKeyboard.Open(text, TouchScreenKeyboardType.Default, autoCorrectSpelling, false, isPassword);
		if (needToMovePanelToTop)
			SetScreenTopY();
		cursorSprite.gameObject.SetActive(true);
		UpdateCursorPosition();
		if (inputFieldOnFocusDelegate != null)
			inputFieldOnFocusDelegate(this);
    }
	
	
	/*****************************************
	* USEFUL INPUT FIELD RELATED UTILITIES
	*****************************************/
	/*
	 * Keyboard Toolbar Spacing on iPhone/iPad
	 */
	private void SetScreenTopY()
	{
		
	}
	
	private void UpdateCursorPosition()
	{
		// The cursor sprite follows the label's cursor position in world space.
		cursorSprite.transform.position = fieldText.worldFromCursorPos;
	}
}
