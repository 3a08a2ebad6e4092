/*
 * Multiplier bar built from a back bar and a front bar, each a middle tk2dSprite with left and
 * right caps, plus percentage and description texts and a particle prefab. UpdateMultiplierHandler
 * receives the new multiplier as a double along with an int percentage. UpdateBar takes a 0 to 100
 * percentage, and its overload adds a playEffect flag for the grow or shrink particle.
 */
using UnityEngine;

/// <summary>
/// A visual cue of how much the multiplier is based on performance.
/// The higher the multiplier, the more coins will be given out after the run
/// </summary>
public class MultiplierBarScript : MonoBehaviour
{
    // How big we want the bar to be
    public float maxBarWidth;
    // The bar that gives a background to the actual bar
    public tk2dSprite backBar;
    // The left and right images of the back bar. The left and right will be kept as constants size,
    // while the middle will be resized to fir maxBarWidth
    public tk2dSprite backBarLeft, backBarRight;
    //The bar we will be growing or shrinking depending on the performance of the player
    public tk2dSprite frontBar;
    // The left and right images of the front bar
    public tk2dSprite frontBarLeft, frontBarRight;

    /// <summary>
    /// Percentage figure and description text; the description's language is redone by
    /// UpdateDescriptionText.
    /// </summary>
    public SpriteText percentageText, descriptionText;

    // The particle that will be displayed when the current bar
    // percentage has increased in a relevant amount
    public GameObject increaseMultiplierPrefab;

    /// <summary>
    /// Percentage from the previous update, 0 at start and protected so subclasses share it; the
    /// particle cue depends on how far the percentage has risen, which needs this earlier value.
    /// </summary>
    protected int previousPercentage = 0;

    // Use this for initialization
    void Start()
    {
        SetFont();
        PlayerInfo.updateMultiplierDelegate += UpdateMultiplierHandler;
        GameModel.changedLanguageDelegate += UpdateDescriptionText;
        UpdateDescriptionText(GameModel.language);

        // The back bar spans the full width, with its right cap at the end.
        backBar.scale = new Vector3(maxBarWidth, backBar.scale.y, backBar.scale.z);
        PlaceAtEnd(backBarRight, backBar, maxBarWidth);

        // The multiplier grows from 1 at an empty bar to 2 at a full one.
        int percentage = (int)System.Math.Round((GameModel.instance.playerModel.playerInfo.multiplier - 1.0) * 100);
        percentageText.Text = percentage + "%";
        UpdateBar(percentage);
    }

    void OnDestroy()
    {
        PlayerInfo.updateMultiplierDelegate -= UpdateMultiplierHandler;
        GameModel.changedLanguageDelegate -= UpdateDescriptionText;
    }

	/// <summary>
	/// Callback for multiplier update
	/// </summary>
	void UpdateMultiplierHandler(double newMultiplier, int percentage)
	{
		percentageText.Text = percentage + "%";
		UpdateBar(percentage, true);
	}

	
	/// <summary>
	/// Update the bar according to the percentage that is passed through the multipler
	/// </summary>
    protected void UpdateBar(int percentage)
    {
        UpdateBar(percentage, false);
    }
	
	/// <summary>
	/// Update the bar according to the percentage that is passed through the multipler.
	/// It will also display or hide the particle associated with a bar growing or shrinking
	/// </summary>
	/// <param name="percentage">0 to 100 percentage</param>
	/// <param name="playEffect">If true, the particle for bar growing and shrinkink is displayed</param>
	protected void UpdateBar(int percentage, bool playEffect)
    {
        float width = maxBarWidth * percentage / 100f;
        frontBar.scale = new Vector3(width, frontBar.scale.y, frontBar.scale.z);
        PlaceAtEnd(frontBarRight, frontBar, width);

        if (playEffect && percentage > previousPercentage)
            Instantiate(increaseMultiplierPrefab, frontBarRight.transform.position, Quaternion.identity);
        previousPercentage = percentage;
    }

    /// <summary>
    /// Puts a bar's right cap at the end of its middle part.
    /// </summary>
    private void PlaceAtEnd(tk2dSprite iRightCap, tk2dSprite iMiddle, float iWidth)
    {
        Vector3 middle = iMiddle.transform.localPosition;
        iRightCap.transform.localPosition = new Vector3(middle.x + iWidth, middle.y, iRightCap.transform.localPosition.z);
    }
	
    /// <summary>
    /// Subscribing the different fonts to use for the percentage and descriptions 
    /// </summary>
    private void SetFont()
    {
        GameModel.instance.fontModel.SetHUDMultiplierDescriptionFont(descriptionText);
    }

    /// <summary>
    /// Updates the language on the descriptions to the language it is currently set in
    /// </summary>
    /// <param name="lang"></param>
    private void UpdateDescriptionText(Language lang)
    {
        descriptionText.Text = Localization.Localize("HUD_MULTIPLIER_DESCRIPTION");
        SetFont();
    }
}
