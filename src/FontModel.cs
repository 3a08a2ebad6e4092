/*
 * Picks a font and material for each kind of SpriteText by the current language. Awake loads
 * calibri, cooper and myriad from the full-font folder and the Heiti and Korean fonts from the
 * partial folder, each as a TextAsset plus a Material of the same name. Callers such as
 * BubbleScript call the matching setter when a text is built and again when the language changes.
 * Every setter with a body passes one Latin pair to SetFont, which overrides it for Chinese,
 * Japanese and Korean. Setters with empty bodies leave the text's font as it is.
 */
using UnityEngine;

public class FontModel : MonoBehaviour
{
    /// <summary>
    /// Each font is a pair, a TextAsset and a Material loaded under the same resource name; SetFont
    /// always passes a pair together.
    /// </summary>
    private TextAsset calibriFont;
    private Material calibriMaterial;
    private TextAsset cooperFont;
    private Material cooperMaterial;
    private TextAsset myriadFont;
    private Material myriadMaterial;
    private TextAsset cooperYellowGreenFont;
    private Material cooperYellowGreenMaterial;
    private TextAsset myriadBrownOutlineFont;
    private Material myriadBrownOutlineMaterial;
    /// <summary>
    /// These two come from the partial-font folder, not the full one.
    /// </summary>
    private TextAsset heiticFont;
    private Material heiticMaterial;
    private TextAsset koreanFont;
    private Material koreanMaterial;
    public TextAsset diamondFont;
    public Material diamondMaterial;
    public TextAsset coinFont;
    public Material coinMaterial;
    public TextAsset heartFont;
    public Material heartMaterial;

    /// <summary>
    /// A resource that is missing loads as null, and that null pair would then be handed to the
    /// text.
    /// </summary>
    private void Awake()
    {
        calibriFont = Resources.Load<TextAsset>(GHConst.RES_FONT_FULL + "calibri");
        calibriMaterial = Resources.Load<Material>(GHConst.RES_FONT_FULL + "calibri");
        cooperFont = Resources.Load<TextAsset>(GHConst.RES_FONT_FULL + "cooper");
        cooperMaterial = Resources.Load<Material>(GHConst.RES_FONT_FULL + "cooper");
        myriadFont = Resources.Load<TextAsset>(GHConst.RES_FONT_FULL + "myriad");
        myriadMaterial = Resources.Load<Material>(GHConst.RES_FONT_FULL + "myriad");
        heiticFont = Resources.Load<TextAsset>(GHConst.RES_FONT_PARTIAL + "heitic");
        heiticMaterial = Resources.Load<Material>(GHConst.RES_FONT_PARTIAL + "heitic");
        koreanFont = Resources.Load<TextAsset>(GHConst.RES_FONT_PARTIAL + "korean");
        koreanMaterial = Resources.Load<Material>(GHConst.RES_FONT_PARTIAL + "korean");
    }

    /// <summary>
    /// Chinese and Japanese texts take the Heiti font and Korean texts the Korean font; the other
    /// languages take the given Latin font.
    /// </summary>
    private void SetFont(SpriteText iText, TextAsset iLatinFont, Material iLatinMaterial)
    {
        // The language is read at call time, so a text keeps its font until its setter is called
        // again after a language change.
        switch (GameModel.language)
        {
            // Simplified and traditional Chinese share the Heiti font with Japanese.
            case Language.ZH:
            case Language.TW:
            case Language.JA:
                iText.SetFont(heiticFont, heiticMaterial);
                break;
            case Language.KO:
                iText.SetFont(koreanFont, koreanMaterial);
                break;
            default:
                iText.SetFont(iLatinFont, iLatinMaterial);
                break;
        }
    }

    /// <summary>
    /// This and every other setter with an empty body change nothing, so those texts keep the font
    /// they were built with in every language.
    /// </summary>
    public void SetIntroFont(SpriteText iText)
    {
    }

    public void SetHUDTabFont(SpriteText iText)
    {
    }

    public void SetHUDWorkshopButtonLabelFont(SpriteText iText)
    {
    }

    public void SetHUDRankFont(SpriteText iText)
    {
    }

    public void SetHUDEditWeaponAndBossFont(SpriteText iText)
    {
    }

    public void SetHUDCrownBossScheduleFont(SpriteText iText)
    {
    }

    public void SetHUDCrownBossSchedule2Font(SpriteText iText)
    {
    }

    public void SetHUDNoAdsFont(SpriteText iText)
    {
    }

    public void SetHUDLevelUpFont(SpriteText iText)
    {
    }

    public void SetHUDStageNameFont(SpriteText iText)
    {
    }

    public void SetHUDStageBuyTicketFont(SpriteText iText)
    {
    }

    public void SetHUDStageArrivingFont(SpriteText iText)
    {
    }

    /// <summary>
    /// Weapon icon labels use cooper in Latin languages, like most titles and buttons below.
    /// </summary>
    public void SetHUDWeaponIconFont(SpriteText iText)
    {
        SetFont(iText, cooperFont, cooperMaterial);
    }

    public void SetHUDBossIconFont(SpriteText iText)
    {
    }

    public void SetHUDStoreIconFont(SpriteText iText)
    {
    }

    public void SetHUDFlurryFreeCoinFont(SpriteText iText)
    {
    }

    public void SetHUDScratchCardFont(SpriteText iText)
    {
    }

    public void SetHUDUniqueWeaponLockedFont(SpriteText iText)
    {
    }

    /// <summary>
    /// Descriptions and sentences, here and in the bubble and option-panel setters, use myriad in
    /// Latin languages.
    /// </summary>
    public void SetHUDMultiplierDescriptionFont(SpriteText iText)
    {
        SetFont(iText, myriadFont, myriadMaterial);
    }

    public void SetHUDInGameFreeRewardButtonFont(SpriteText iText)
    {
    }

    /// <summary>
    /// BubbleScript calls this in Start and on every language change.
    /// </summary>
    public void SetBossTalkBubbleFont(SpriteText iText)
    {
        SetFont(iText, myriadFont, myriadMaterial);
    }

    public void SetLoadingTextFont(SpriteText iText)
    {
    }

    /// <summary>
    /// The option panel's title uses cooper, while its rate and push-notification texts use myriad.
    /// </summary>
    public void SetOptionPanelTitleFont(SpriteText iText)
    {
        SetFont(iText, cooperFont, cooperMaterial);
    }

    public void SetOptionPanelRateTextFont(SpriteText iText)
    {
        SetFont(iText, myriadFont, myriadMaterial);
    }

    public void SetOptionPanelPushNotificationTextFont(SpriteText iText)
    {
        SetFont(iText, myriadFont, myriadMaterial);
    }

    public void SetWorkshopPanelTitleFont(SpriteText iText)
    {
    }

    public void SetWorkshopPopupBuyFont(SpriteText iText)
    {
    }

    public void SetWorkshopPopupSellFont(SpriteText iText)
    {
    }

    public void SetWorkshopPopupRarenessFont(SpriteText iText)
    {
    }

    public void SetWorkshopPopupWeaponPartNameFont(SpriteText iText)
    {
    }

    public void SetWorkshopPopupChestGamePlayFont(SpriteText iText)
    {
    }

    public void SetWorkshopItemWeaponNameFont(SpriteText iText)
    {
    }

    public void SetWorkshopItemAssembleLabelFont(SpriteText iText)
    {
    }

    public void SetWorkshopItemGotItLabelFont(SpriteText iText)
    {
    }

    public void SetNarratorFont(SpriteText iText)
    {
    }

    public void SetAlertPanelTitleFont(SpriteText iText)
    {
    }

    public void SetAlertPanelDescriptionFont(SpriteText iText)
    {
    }

    public void SetAlertPanelOkayFont(SpriteText iText)
    {
    }

    public void SetAlertPanelCancelFont(SpriteText iText)
    {
    }

    public void SetFundingPanelBuyButtonFont(SpriteText iText)
    {
    }

    public void SetFundingPanelCheapestBuyDescriptionFont(SpriteText iText)
    {
    }

    public void SetFundingPanelValueBuyDescriptionFont(SpriteText iText)
    {
    }

    public void SetFundingPanelFreeFont(SpriteText iText)
    {
    }

    /// <summary>
    /// Both inventory texts, the title and the buy/sell label, use cooper.
    /// </summary>
    public void SetInventoryPanelTitleFont(SpriteText iText)
    {
        SetFont(iText, cooperFont, cooperMaterial);
    }

    public void SetInventoryPanelBuySellFont(SpriteText iText)
    {
        SetFont(iText, cooperFont, cooperMaterial);
    }

    public void SetUniqueWeaponPanelTitleFont(SpriteText iText)
    {
        SetFont(iText, cooperFont, cooperMaterial);
    }

    public void SetUniqueWeaponPanelSpeedUpGetItNowFont(SpriteText iText)
    {
        SetFont(iText, cooperFont, cooperMaterial);
    }

    /// <summary>
    /// The unique-weapon panel uses cooper for its title and buttons and myriad for the requirement
    /// text.
    /// </summary>
    public void SetUniqueWeaponPanelRequirementFont(SpriteText iText)
    {
        SetFont(iText, myriadFont, myriadMaterial);
    }

    public void SetUniqueWeaponPanelOwnsFont(SpriteText iText)
    {
    }

    public void SetCrownBossTitleFont(SpriteText iText)
    {
    }

    public void SetCrownBossDescriptionFont(SpriteText iText)
    {
    }

    /// <summary>
    /// The new-boss text and the level-up rank and congratulation texts use cooper.
    /// </summary>
    public void SetNewBossFont(SpriteText iText)
    {
        SetFont(iText, cooperFont, cooperMaterial);
    }

    public void SetReplayFont(SpriteText iText)
    {
    }

    public void SetLevelUpPanelRankFont(SpriteText iText)
    {
        SetFont(iText, cooperFont, cooperMaterial);
    }

    public void SetLevelUpPanelCongratulationFont(SpriteText iText)
    {
        SetFont(iText, cooperFont, cooperMaterial);
    }

    /// <summary>
    /// The only setter that uses calibri.
    /// </summary>
    public void SetLevelUpPanelBonusLabelFont(SpriteText iText)
    {
        SetFont(iText, calibriFont, calibriMaterial);
    }

    public void SetPromoPanelTitleFont(SpriteText iText)
    {
    }

    public void SetPromoPanelDescriptionFont(SpriteText iText)
    {
    }

    public void SetPromoPanelActQuickTextFont(SpriteText iText)
    {
    }

    public void SetPromoPanelTimerFont(SpriteText iText)
    {
    }

    public void SetBossCustomizationBuyFont(SpriteText iText)
    {
    }

    public void SetBossCustomizationLockedFont(SpriteText iText)
    {
    }

    public void SetBossCustomizationNameFont(SpriteText iText)
    {
    }

    /// <summary>
    /// Paint and FREE labels use cooper; the not-editable notice uses myriad.
    /// </summary>
    public void SetWeaponCustomizationPaintFont(SpriteText iText)
    {
        SetFont(iText, cooperFont, cooperMaterial);
    }

    public void SetWeaponCustomizationFREEFont(SpriteText iText)
    {
        SetFont(iText, cooperFont, cooperMaterial);
    }

    public void SetWeaponCustomizationWeaponNotEditableFont(SpriteText iText)
    {
        SetFont(iText, myriadFont, myriadMaterial);
    }

    public void SetScratchCardBuyFont(SpriteText iText)
    {
    }
}
