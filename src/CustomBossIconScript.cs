/*
 * Holds the LWFSprite layers that make up a boss portrait and declares how each one is dressed.
 * Every layer is its own public sprite, wired in the inspector: six base body sprites, one
 * clothing sprite, hand, foot and shoe sprites apart from the base ones, and one sprite per face
 * or head feature. InitScript takes a whole BossCustomizationProfile, while each public Show
 * method takes a single ID and has a private Load method of the same ID type. The base, clothing
 * and shoe loaders also take a BodyPartType and the LWFSprite to act on, so one loader can be
 * pointed at several layers.
 */
using UnityEngine;

/// <summary>
/// handle placement of LWF assets to display an icon of the Boss Character
/// </summary>
public class CustomBossIconScript : MonoBehaviour
{
    //init variable
    public LWFSprite baseBodyLWFSprite;
    /// <summary>
    /// The other five base layers; together with baseBodyLWFSprite they cover trunk, head, both
    /// feet and both hands, and any of them can be handed to LoadBase as its sprite argument.
    /// </summary>
    public LWFSprite baseHeadLWFSprite;
    public LWFSprite baseLeftFootLWFSprite;
    public LWFSprite baseLeftHandLWFSprite;
    public LWFSprite baseRightFootLWFSprite;
    public LWFSprite baseRightHandLWFSprite;

    public LWFSprite clothesLWFSprite;

    /// <summary>
    /// Hand and foot layers separate from the base ones, so a worn item can be drawn over a base
    /// limb while that limb stays on show.
    /// </summary>
    public LWFSprite leftHandLWFSprite;
    public LWFSprite rightHandLWFSprite;
    public LWFSprite leftFootLWFSprite;
    public LWFSprite rightFootLWFSprite;
    /// <summary>
    /// One shoe sprite per foot; both go through LoadShoe, which is told which sprite to work on.
    /// </summary>
    public LWFSprite leftShoesLWFSprite;
    public LWFSprite rightShoesLWFSprite;

    /// <summary>
    /// Face and head feature layers; their loaders take only an ID and no sprite or body part,
    /// unlike the body loaders, so each one works on a fixed field.
    /// </summary>
    public LWFSprite beardLWFSprite;
    public LWFSprite eyeLWFSprite;
    /// <summary>
    /// Eyebrows have no ID type of their own: ShowEyeBrowLWF and LoadEyeBrow take an EyeID, the
    /// same type the eyes use.
    /// </summary>
    public LWFSprite eyeBrowLWFSprite;
    public LWFSprite mouthLWFSprite;
    public LWFSprite noseLWFSprite;
    public LWFSprite hairLWFSprite;
    public LWFSprite glassesLWFSprite;
    public LWFSprite hatLWFSprite;

    /// <summary>
    /// pass in a boss costomization profile to init script
    /// </summary>
    /// <param name="iBCP"></param>
    public void InitScript(BossCustomizationProfile iBCP)
    {
        ShowAllBaseLWF(iBCP.bossBaseID);
        ShowClothesLWF(iBCP.clothingID);
        ShowShoesLWF(iBCP.shoeID);
        ShowBeardLWF(iBCP.beardID);
        ShowEyeLWF(iBCP.eyeID);
        ShowEyeBrowLWF(iBCP.eyeID);
        ShowHairLWF(iBCP.hairID);
        ShowMouthLWF(iBCP.mouthID);
        ShowNoseLWF(iBCP.noseID);
        ShowHatLWF(iBCP.hatID);
        ShowGlassesLWF(iBCP.glassesID);
    }

    /// <summary>
    /// init body of boss, will also default the boss head if none is passed in,
    /// if head is passed in, then it's up to the calling function to display it.
    /// </summary>
    /// <param name="iBaseID"></param>
    public void ShowAllBaseLWF(BossBaseID iBaseID)
    {
        LoadBase(iBaseID, BodyPartType.BODY, baseBodyLWFSprite);
        LoadBase(iBaseID, BodyPartType.HEAD, baseHeadLWFSprite);
        LoadBase(iBaseID, BodyPartType.LEFT_LEG, baseLeftFootLWFSprite);
        LoadBase(iBaseID, BodyPartType.LEFT_HAND, baseLeftHandLWFSprite);
        LoadBase(iBaseID, BodyPartType.RIGHT_LEG, baseRightFootLWFSprite);
        LoadBase(iBaseID, BodyPartType.RIGHT_HAND, baseRightHandLWFSprite);
    }

    /// <summary>
    /// animate part(s) of the boss
    /// </summary>
    /// <param name="baseID"></param>
    /// <param name="bodyPart"></param>
    /// <param name="iSprite"></param>
    private void LoadBase(BossBaseID baseID, BodyPartType bodyPart, LWFSprite iSprite)
    {
        iSprite.movie.Get(bodyPart.ToString() + "_" + baseID.ToString().ToUpper()).PlayLoop();
    }

    /// <summary>
    /// show clothes on boss
    /// </summary>
    /// <param name="iClothes"></param>
    public void ShowClothesLWF(ClothingID iClothes)
    {
        LoadClothing(iClothes, BodyPartType.BODY, clothesLWFSprite);
        LoadClothing(iClothes, BodyPartType.LEFT_HAND, leftHandLWFSprite);
        LoadClothing(iClothes, BodyPartType.RIGHT_HAND, rightHandLWFSprite);
    }

    /// <summary>
    /// animate clothes on a boss, even though we're still showing the base's arm layer
    /// <param name="clothingID"></param>
    /// <param name="bodyPart"></param>
    private void LoadClothing(ClothingID clothingID, BodyPartType bodyPart, LWFSprite iSprite)
    {
        iSprite.movie.Get(clothingID.ToString()).PlayLoop();
    }

    /// <summary>
    /// show shoe on boss
    /// </summary>
    /// <param name="iShoe"></param>
    public void ShowShoesLWF(ShoeID iShoe)
    {
        LoadShoe(iShoe, BodyPartType.LEFT_LEG, leftShoesLWFSprite);
        LoadShoe(iShoe, BodyPartType.RIGHT_LEG, rightShoesLWFSprite);
    }

    /// <summary>
    /// animate shoe on a boss, even though we're still showing the base's foot layer
    /// <param name="shoeID"></param>
    /// <param name="bodyPart"></param>
    /// <param name="iSprite">legs will pass in LEFT_SHOE and RIGHT_SHOES</param>
    private void LoadShoe(ShoeID shoesID, BodyPartType bodyPart, LWFSprite iSprite)
    {
        iSprite.movie.Get(shoesID.ToString()).PlayLoop();
    }

    /// <summary>
    /// show beard on boss
    /// </summary>
    /// <param name="iBeard"></param>
    public void ShowBeardLWF(BeardID iBeard)
    {
        LoadBeard(iBeard);
    }

    /// <summary>
    /// animate beard on a head of a boss
    /// <param name="beardID"></param>
    private void LoadBeard(BeardID beardID)
    {
        beardLWFSprite.movie.Get(beardID.ToString()).PlayLoop();
    }

    /// <summary>
    /// show eye(s) on boss
    /// </summary>
    /// <param name="iEye"></param>
    public void ShowEyeLWF(EyeID iEye)
    {
        LoadEye(iEye);
    }

    /// <summary>
    /// animate eye(s) on a head of a boss
    /// <param name="eyeID"></param>
    private void LoadEye(EyeID eyeID)
    {
        eyeLWFSprite.movie.Get(eyeID.ToString()).PlayLoop();
    }

    /// <summary>
    /// show eye brow
    /// </summary>
    /// <param name="iEyeBrow"></param>
    public void ShowEyeBrowLWF(EyeID iEyeBrow)
    {
        LoadEyeBrow(iEyeBrow);
    }

    /// <summary>
    /// animate eye brow
    /// <param name="eyeBrowID"></param>
    private void LoadEyeBrow(EyeID eyeBrowID)
    {
        eyeBrowLWFSprite.movie.Get(eyeBrowID.ToString()).PlayLoop();
    }

    /// <summary>
    /// show hair on boss
    /// </summary>
    /// <param name="iHair"></param>
    public void ShowHairLWF(HairID iHair)
    {
        LoadHair(iHair);
    }

    /// <summary>
    /// animate hair on a head of a boss
    /// <param name="hairID"></param>
    private void LoadHair(HairID hairID)
    {
        hairLWFSprite.movie.Get(hairID.ToString()).PlayLoop();
    }

    /// <summary>
    /// show mouth on boss
    /// </summary>
    /// <param name="iMouth"></param>
    public void ShowMouthLWF(MouthID iMouth)
    {
        LoadMouth(iMouth);
    }

    /// <summary>
    /// animate mouth on a head of a boss
    /// <param name="mouthID"></param>
    private void LoadMouth(MouthID mouthID)
    {
        mouthLWFSprite.movie.Get(mouthID.ToString()).PlayLoop();
    }

    /// <summary>
    /// show nose on boss
    /// </summary>
    /// <param name="iNose"></param>
    public void ShowNoseLWF(NoseID iNose)
    {
        LoadNose(iNose);
    }

    /// <summary>
    /// animate nose on a head of a boss
    /// <param name="noseID"></param>
    private void LoadNose(NoseID noseID)
    {
        noseLWFSprite.movie.Get(noseID.ToString()).PlayLoop();
    }

    /// <summary>
    /// show hat on boss
    /// </summary>
    /// <param name="iHat"></param>
    public void ShowHatLWF(HatID iHat)
    {
        LoadHat(iHat);
    }

    /// <summary>
    /// animate hat on a head of a boss
    /// <param name="hatID"></param>
    private void LoadHat(HatID hatID)
    {
        hatLWFSprite.movie.Get(hatID.ToString()).PlayLoop();
    }

    /// <summary>
    /// show glasses on boss
    /// </summary>
    /// <param name="iGlasses"></param>
    public void ShowGlassesLWF(GlassesID iGlasses)
    {
        LoadGlasses(iGlasses);
    }

    /// <summary>
    /// animate glasses on a head of a boss
    /// <param name="glassesID"></param>
    private void LoadGlasses(GlassesID glassesID)
    {
        glassesLWFSprite.movie.Get(glassesID.ToString()).PlayLoop();
    }
}
