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
    }

    /// <summary>
    /// init body of boss, will also default the boss head if none is passed in,
    /// if head is passed in, then it's up to the calling function to display it.
    /// </summary>
    /// <param name="iBaseID"></param>
    public void ShowAllBaseLWF(BossBaseID iBaseID)
    {
    }

    /// <summary>
    /// animate part(s) of the boss
    /// </summary>
    /// <param name="baseID"></param>
    /// <param name="bodyPart"></param>
    /// <param name="iSprite"></param>
    private void LoadBase(BossBaseID baseID, BodyPartType bodyPart, LWFSprite iSprite)
    {
    }

    /// <summary>
    /// show clothes on boss
    /// </summary>
    /// <param name="iClothes"></param>
    public void ShowClothesLWF(ClothingID iClothes)
    {
    }

    /// <summary>
    /// animate clothes on a boss, even though we're still showing the base's arm layer
    /// <param name="clothingID"></param>
    /// <param name="bodyPart"></param>
    private void LoadClothing(ClothingID clothingID, BodyPartType bodyPart, LWFSprite iSprite)
    {
    }

    /// <summary>
    /// show shoe on boss
    /// </summary>
    /// <param name="iShoe"></param>
    public void ShowShoesLWF(ShoeID iShoe)
    {
    }

    /// <summary>
    /// animate shoe on a boss, even though we're still showing the base's foot layer
    /// <param name="shoeID"></param>
    /// <param name="bodyPart"></param>
    /// <param name="iSprite">legs will pass in LEFT_SHOE and RIGHT_SHOES</param>
    private void LoadShoe(ShoeID shoesID, BodyPartType bodyPart, LWFSprite iSprite)
    {
    }

    /// <summary>
    /// show beard on boss
    /// </summary>
    /// <param name="iBeard"></param>
    public void ShowBeardLWF(BeardID iBeard)
    {
    }

    /// <summary>
    /// animate beard on a head of a boss
    /// <param name="beardID"></param>
    private void LoadBeard(BeardID beardID)
    {
    }

    /// <summary>
    /// show eye(s) on boss
    /// </summary>
    /// <param name="iEye"></param>
    public void ShowEyeLWF(EyeID iEye)
    {
    }

    /// <summary>
    /// animate eye(s) on a head of a boss
    /// <param name="eyeID"></param>
    private void LoadEye(EyeID eyeID)
    {
    }

    /// <summary>
    /// show eye brow
    /// </summary>
    /// <param name="iEyeBrow"></param>
    public void ShowEyeBrowLWF(EyeID iEyeBrow)
    {
    }

    /// <summary>
    /// animate eye brow
    /// <param name="eyeBrowID"></param>
    private void LoadEyeBrow(EyeID eyeBrowID)
    {
    }

    /// <summary>
    /// show hair on boss
    /// </summary>
    /// <param name="iHair"></param>
    public void ShowHairLWF(HairID iHair)
    {
    }

    /// <summary>
    /// animate hair on a head of a boss
    /// <param name="hairID"></param>
    private void LoadHair(HairID hairID)
    {
    }

    /// <summary>
    /// show mouth on boss
    /// </summary>
    /// <param name="iMouth"></param>
    public void ShowMouthLWF(MouthID iMouth)
    {
    }

    /// <summary>
    /// animate mouth on a head of a boss
    /// <param name="mouthID"></param>
    private void LoadMouth(MouthID mouthID)
    {
    }

    /// <summary>
    /// show nose on boss
    /// </summary>
    /// <param name="iNose"></param>
    public void ShowNoseLWF(NoseID iNose)
    {
    }

    /// <summary>
    /// animate nose on a head of a boss
    /// <param name="noseID"></param>
    private void LoadNose(NoseID noseID)
    {
    }

    /// <summary>
    /// show hat on boss
    /// </summary>
    /// <param name="iHat"></param>
    public void ShowHatLWF(HatID iHat)
    {
    }

    /// <summary>
    /// animate hat on a head of a boss
    /// <param name="hatID"></param>
    private void LoadHat(HatID hatID)
    {
    }

    /// <summary>
    /// show glasses on boss
    /// </summary>
    /// <param name="iGlasses"></param>
    public void ShowGlassesLWF(GlassesID iGlasses)
    {
    }

    /// <summary>
    /// animate glasses on a head of a boss
    /// <param name="glassesID"></param>
    private void LoadGlasses(GlassesID glassesID)
    {
    }
}
