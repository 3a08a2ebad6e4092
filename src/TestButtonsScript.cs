using UnityEngine;

// handle some buttons
public class TestButtonsScript : MonoBehaviour 
{
    /// <summary>
    /// Each tk2dButton goes with the SpriteText on the same line (buttonN with buttonNText), giving
    /// 17 pairs.
    /// </summary>
    public tk2dButton button1; public SpriteText button1Text;
    public tk2dButton button2; public SpriteText button2Text;
    public tk2dButton button3; public SpriteText button3Text;
    public tk2dButton button4; public SpriteText button4Text;
    public tk2dButton button5; public SpriteText button5Text;
    public tk2dButton button6; public SpriteText button6Text;
    public tk2dButton button7; public SpriteText button7Text;
    public tk2dButton button8; public SpriteText button8Text;
    public tk2dButton button9; public SpriteText button9Text;
    public tk2dButton button10; public SpriteText button10Text;
    public tk2dButton button11; public SpriteText button11Text;
    public tk2dButton button12; public SpriteText button12Text;
    public tk2dButton button13; public SpriteText button13Text;
    public tk2dButton button14; public SpriteText button14Text;
    public tk2dButton button15; public SpriteText button15Text;
    public tk2dButton button16; public SpriteText button16Text;
    public tk2dButton button17; public SpriteText button17Text;

	/*
	 * Start() - called the first frame update only, only if the script instance is enabled.
	 */
	private void Start()
	{
		
	}
	
	/*
	 * Update() - called per frame, only if the script instance is enabled.
	 */
	private void Update()
	{
		
	}

    /// <summary>
    /// Takes no arguments, so it can only work from the serialized button fields above.
    /// </summary>
    private void SetUpButtons()
    {

    }

    /* 
     * Button1 Handler Function 
     */
    private void Button1Handler(tk2dButton iSource)
    {

    }

    /* 
     * Button2 Handler Function 
     */
    private void Button2Handler(tk2dButton iSource)
    {

    }

    /* 
     * Button3 Handler Function 
     */
    private void Button3Handler(tk2dButton iSource)
    {

    }

    /* 
     * Button4 Handler Function 
     */
    private void Button4Handler(tk2dButton iSource)
    {

    }

    /* 
     * Button5 Handler Function 
     */
    private void Button5Handler(tk2dButton iSource)
    {

    }

    /* 
     * Button6 Handler Function 
     */
    private void Button6Handler(tk2dButton iSource)
    {

    }

    /* 
     * Button7 Handler Function 
     */
    private void Button7Handler(tk2dButton iSource)
    {

    }

    /* 
     * Button8 Handler Function 
     */
    private void Button8Handler(tk2dButton iSource)
    {

    }

    /* 
     * Button9 Handler Function 
     */
    private void Button9Handler(tk2dButton iSource)
    {

    }

    /* 
     * Button10 Handler Function 
     */
    private void Button10Handler(tk2dButton iSource)
    {

    }

    /* 
     * Button11 Handler Function 
     */
    private void Button11Handler(tk2dButton iSource)
    {

    }

    /* 
     * Button12 Handler Function 
     */
    private void Button12Handler(tk2dButton iSource)
    {

    }

    /* 
     * Button13 Handler Function 
     */
    private void Button13Handler(tk2dButton iSource)
    {

    }

    /* 
     * Button14 Handler Function 
     */
    private void Button14Handler(tk2dButton iSource)
    {

    }

    /* 
     * Button15 Handler Function 
     */
    private void Button15Handler(tk2dButton iSource)
    {

    }

    /* 
     * Button16 Handler Function 
     */
    private void Button16Handler(tk2dButton iSource)
    {

    }

    /* 
     * Button17 Handler Function 
     */
    private void Button17Handler(tk2dButton iSource)
    {

    }

    /* 
     * Button18 Handler Function 
     */
    private void Button18Handler(tk2dButton iSource)
    {

    }
}
