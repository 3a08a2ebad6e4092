/*
 * A skinnable icon that, after the base applies the skin, initialises its LWF sprite's animation
 * flags and plays the chosen animation.
 */
using UnityEngine;

public class WeaponCustomizationIconScriptLWF : WeaponCustomizationIconScript 
{
	// Weapon skin if it's LWF
	public WeaponLWFSprite weaponLWFSprite;
	public WeaponLWFSprite.Animations animationToPlay;
	
	protected override void Start()
	{
		base.Start();
		weaponLWFSprite.InitializeAnimationFlags();
		weaponLWFSprite.PlayAnimation(animationToPlay, true);
	}
	
	
}
