/*
 * Menu entry that shows one saved boss as layered LWF sprites: six base body parts, then clothes,
 * hands, feet, shoes, face parts, hair, glasses and hat. InitScript takes a
 * BossCustomizationProfile, keeps its bossIndex and the click callback, then draws the boss from
 * the profile. A press sends that stored index back to the callback after disabling the click
 * area.
 */
using UnityEngine;

public class BossMenuItemScript : MonoBehaviour
{
    /// <summary>
    /// LoadBase, LoadClothing and LoadShoe receive the target LWFSprite as a parameter. The face,
    /// hair, glasses and hat loaders have no sprite parameter.
    /// </summary>
    public LWFSprite baseBodyLWFSprite;
    public LWFSprite baseHeadLWFSprite;
    public LWFSprite baseLeftFootLWFSprite;
    public LWFSprite baseLeftHandLWFSprite;
    public LWFSprite baseRightFootLWFSprite;
    public LWFSprite baseRightHandLWFSprite;
    public LWFSprite clothesLWFSprite;
    public LWFSprite leftHandLWFSprite;
    public LWFSprite rightHandLWFSprite;
    public LWFSprite leftFootLWFSprite;
    public LWFSprite rightFootLWFSprite;
    public LWFSprite leftShoesLWFSprite;
    public LWFSprite rightShoesLWFSprite;
    public LWFSprite beardLWFSprite;
    public LWFSprite eyeLWFSprite;
    /// <summary>
    /// LoadEyeBrow takes an EyeID, so eyebrows use the same ID type as eyes.
    /// </summary>
    public LWFSprite eyeBrowLWFSprite;
    public LWFSprite mouthLWFSprite;
    public LWFSprite noseLWFSprite;
    public LWFSprite hairLWFSprite;
    public LWFSprite glassesLWFSprite;
    public LWFSprite hatLWFSprite;

	public SpriteText displayName;
    public UIButton clickArea;

	public delegate void BossMenuItemClickedDelegate(int iBossIndex);
	public BossMenuItemClickedDelegate bossMenuItemClickedDelegate;

    /// <summary>
    /// An int copied from the profile in InitScript, so later changes to the profile's bossIndex
    /// are not seen here until InitScript runs again.
    /// </summary>
    int menuIndex;

    /// <summary>
    /// Inits the script.
    /// </summary>
    /// <param name="iBCP">The local pref to initiate the script with.</param>
    /// <param name="iBossMenuItemClickedDelegate">The delegate to call when pressed.</param>
	public void InitScript(BossCustomizationProfile iBCP, BossMenuItemClickedDelegate iBossMenuItemClickedDelegate)
	{
        // The index and callback are stored before UpdateMenuBoss, so both are already in place
        // while the boss is drawn.
        menuIndex = iBCP.bossIndex;
        bossMenuItemClickedDelegate = iBossMenuItemClickedDelegate;
        UpdateMenuBoss(iBCP);
    }

    /// <summary>
    /// Updates the menu boss.
    /// </summary>
    /// <param name="iBCP">The local prefs to update the menu with.</param>
    public void UpdateMenuBoss(BossCustomizationProfile iBCP)
    {
        displayName.Text = iBCP.bossName;
        LoadBase(iBCP.bossBaseID, BodyPartType.BODY, baseBodyLWFSprite);
        LoadBase(iBCP.bossBaseID, BodyPartType.HEAD, baseHeadLWFSprite);
        LoadBase(iBCP.bossBaseID, BodyPartType.LEFT_LEG, baseLeftFootLWFSprite);
        LoadBase(iBCP.bossBaseID, BodyPartType.LEFT_HAND, baseLeftHandLWFSprite);
        LoadBase(iBCP.bossBaseID, BodyPartType.RIGHT_LEG, baseRightFootLWFSprite);
        LoadBase(iBCP.bossBaseID, BodyPartType.RIGHT_HAND, baseRightHandLWFSprite);
        LoadClothing(iBCP.clothingID, BodyPartType.BODY, clothesLWFSprite);
        LoadClothing(iBCP.clothingID, BodyPartType.LEFT_HAND, leftHandLWFSprite);
        LoadClothing(iBCP.clothingID, BodyPartType.RIGHT_HAND, rightHandLWFSprite);
        LoadShoe(iBCP.shoeID, BodyPartType.LEFT_LEG, leftShoesLWFSprite);
        LoadShoe(iBCP.shoeID, BodyPartType.RIGHT_LEG, rightShoesLWFSprite);
        LoadBeard(iBCP.beardID);
        LoadEye(iBCP.eyeID);
        LoadEyeBrow(iBCP.eyeID);
        LoadHair(iBCP.hairID);
        LoadMouth(iBCP.mouthID);
        LoadNose(iBCP.noseID);
        LoadHat(iBCP.hatID);
        LoadGlasses(iBCP.glassesID);
        clickArea.AddInputDelegate(BossMenuItemHandler);
    }

    /// <summary>
    /// Bosses the menu item handler.
    /// </summary>
    /// <param name="ptr">The pointer.</param>
    void BossMenuItemHandler (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS) {
			if (bossMenuItemClickedDelegate != null) {
				clickArea.enabled = false; // turn it off so that the menu is not clickable for the next 0.2 seconds
				Timing.instance.AddTimer(0.2f, () => { if (clickArea != null) clickArea.enabled = true; });
				// Sends the stored menuIndex, not a value read from the profile at press time.
				bossMenuItemClickedDelegate(menuIndex);
			}
		}
    }

    #region Loading Methods
    /// <summary>
    /// Loads the base.
    /// </summary>
    /// <param name="baseID">The base I.</param>
    /// <param name="bodyPart">The body part.</param>
    void LoadBase (BossBaseID baseID, BodyPartType bodyPart, LWFSprite iSprite)
	{
		iSprite.movie.Get(bodyPart.ToString() + "_" + baseID.ToString().ToUpper()).PlayLoop();
	}

	/// <summary>
	/// Loads the clothing.
	/// </summary>
	/// <param name="clothingID">The clothing I.</param>
	/// <param name="bodyPart">The body part.</param>
	void LoadClothing (ClothingID clothingID, BodyPartType bodyPart, LWFSprite iSprite)
	{
		iSprite.movie.Get(clothingID.ToString()).PlayLoop();
	}

    /// <summary>
    /// Loads the shoe.
    /// </summary>
    /// <param name="shoesID">The shoes I.</param>
    /// <param name="bodyPart">The body part.</param>
    void LoadShoe (ShoeID shoesID, BodyPartType bodyPart, LWFSprite iSprite)
	{
		iSprite.movie.Get(shoesID.ToString()).PlayLoop();
	}

	/// <summary>
	/// Loads the beard.
	/// </summary>
	/// <param name="beardID">The beard I.</param>
	public void LoadBeard (BeardID beardID)
	{
        beardLWFSprite.movie.Get(beardID.ToString()).PlayLoop();
	}

    /// <summary>
    /// Loads the eye.
    /// </summary>
    /// <param name="eyeID">The eye I.</param>
    public void LoadEye(EyeID eyeID)
    {
        eyeLWFSprite.movie.Get(eyeID.ToString()).PlayLoop();
    }

    /// <summary>
    /// Loads the eye brow.
    /// </summary>
    /// <param name="eyeBrowID">The eye brow I.</param>
    public void LoadEyeBrow(EyeID eyeBrowID)
    {
        eyeBrowLWFSprite.movie.Get(eyeBrowID.ToString()).PlayLoop();
    }

    /// <summary>
    /// Loads the hair.
    /// </summary>
    /// <param name="hairID">The hair I.</param>
    public void LoadHair(HairID hairID)
    {
        hairLWFSprite.movie.Get(hairID.ToString()).PlayLoop();
    }

    /// <summary>
    /// Loads the mouth.
    /// </summary>
    /// <param name="mouthID">The mouth I.</param>
    public void LoadMouth(MouthID mouthID)
    {
        mouthLWFSprite.movie.Get(mouthID.ToString()).PlayLoop();
    }

    /// <summary>
    /// Loads the nose.
    /// </summary>
    /// <param name="noseID">The nose I.</param>
    public void LoadNose(NoseID noseID)
    {
        noseLWFSprite.movie.Get(noseID.ToString()).PlayLoop();
    }

    /// <summary>
    /// Loads the hat.
    /// </summary>
    /// <param name="hatID">The hat I.</param>
    public void LoadHat(HatID hatID)
    {
        hatLWFSprite.movie.Get(hatID.ToString()).PlayLoop();
    }

    /// <summary>
    /// Loads the glasses.
    /// </summary>
    /// <param name="glassesID">The glasses I.</param>
    public void LoadGlasses(GlassesID glassesID)
    {
        glassesLWFSprite.movie.Get(glassesID.ToString()).PlayLoop();
    }
    #endregion
}
