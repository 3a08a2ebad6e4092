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
    /// <summary>
    /// Receives whether editing ended by cancel, the same flag that SetUnfocus takes.
    /// </summary>
    public delegate void InputFieldOnDoneDelegate(bool iWasCanceled);
	public delegate void EnterPressedDelegate();

    /// <summary>
    /// Private setter, so other scripts can read it but only this field can change it.
    /// </summary>
    public bool hasClickedOnce { private set; get; }
    public bool isPassword = false;
	public bool clearInputTextOnClick = false;
	public bool needToMovePanelToTop = false;
	public Transform parentPanelTransform;
    /// <summary>
    /// Defaults to int.MaxValue, so the length has no practical limit until one is set.
    /// </summary>
    public int maxCharacterLength = int.MaxValue;
	/// <summary>
	/// Defaults to 0, so the touch area is not enlarged unless this is set.
	/// </summary>
	public float touchableHeightBiggerAmount = 0;
	public bool enterCountsAsDoneAndClose = true;
	public bool autoCorrectSpelling = true;

    /// <summary>
    /// These stay null until assigned; invoking a null delegate throws NullReferenceException.
    /// </summary>
    public InputFieldOnFocusDelegate inputFieldOnFocusDelegate;
    public InputFieldOnDoneDelegate inputFieldOnDoneDelegate;
    public EnterPressedDelegate enterPressedDelegate;

	
	/// <summary>
	/// Private, so focus changes only through SetFocus and SetUnfocus.
	/// </summary>
	private bool isOnFocus = false;
	
	private void Start()
	{

	}
	
	private void Update()
	{
		
	}
	
	
	private void OnDestroy()
	{
		
	}
	
	/* 
	 * Button Handler function
	 */
	private void FieldButtonPressedHandler(tk2dButton iButton)
	{
		
	}

    public void SetText(string iText)
    {

    }
	
	public void ClearText()
	{
		
    }
    /* 
     * Call this function when user presses enter
     */
    public void EnterPressed()
    {

    }

    /// <summary>
    /// Takes the same cancel flag that InputFieldOnDoneDelegate reports.
    /// </summary>
    public void SetUnfocus(bool iWasCanceled)
    {

    }

    public void SetFocus()
    {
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
		
	}
}
