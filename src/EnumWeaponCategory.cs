/*
 * Tag component naming a WeaponCategory and holding the tk2dSprite shown for the on state and the
 * one for the off state.
 */
using UnityEngine;

/// <summary>
/// Either Manually Appended OR Instantiated the Prefab: 
/// EnumWeaponCategory Component [Describes Category by Name: Left/Right]
/// Used by HUD and WeaponCustomizationMenuScript and CanWeaponCategoryBeOn.
/// </summary>
public class EnumWeaponCategory : MonoBehaviour
{
    public WeaponCategory weaponCategory;
	public tk2dSprite onSprite;
	public tk2dSprite offSprite;
}
