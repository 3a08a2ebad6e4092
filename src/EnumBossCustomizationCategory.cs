/*
 * Tag component for a boss customization menu button: it records which BossCustomizationCategory
 * the button stands for and the tk2dSprite used as its icon, and TurnButtonTo takes a single
 * on/off bool.
 */
using UnityEngine;
using System;

/// <summary>
/// Runtime Appends: EnumBossCustomizationCategory Component
/// Manual Append or Instantiate the Prefab UIButton-BossCustomizationMenuItem
/// UI Interface For Each Button Type, that reflects the locked state as well
/// Used by other scripts to see what type of customization button was clicked
/// </summary>
public class EnumBossCustomizationCategory : MonoBehaviour
{
    public BossCustomizationCategory category;
	public tk2dSprite spriteIcon;

    /// <summary>
    /// For other scripts to manually change the button state,
    /// this will also turn the manually appended component
    /// on and off as a trigger for UIButton() and HUD/CustomizationMenu scripts
    /// The selected category's icon shows lit, the others dimmed.
    /// </summary>
    /// <param name="On"></param>
    public void TurnButtonTo(bool On)
    {
        spriteIcon.color = On ? Color.white : Color.gray;
    }
}
