/*
 * Base for weapon icons that can wear skins. It gathers every WeaponCustomizationSprite beneath
 * it, and on Start applies the skin stored for its weaponID. Subclasses override SwitchSkin to add
 * their own display changes.
 */
using UnityEngine;

public class WeaponCustomizationIconScript : MonoBehaviour 
{
	public WeaponID weaponID;
	
	// Normal weapon skin
	protected WeaponCustomizationSprite[] weaponCustomizationSprites;
	
	
	protected virtual void Start()
	{
		// Passing true includes inactive children, so hidden variants are skinned too.
		weaponCustomizationSprites = GetComponentsInChildren<WeaponCustomizationSprite>(true);
		SwitchSkin(GameModel.instance.weaponModel.allWeaponInfo[weaponID].skinID);
	}
	
	public virtual void SwitchSkin(SkinID iSkinID)
	{
		foreach (WeaponCustomizationSprite sprite in weaponCustomizationSprites)
			sprite.SetSkin(iSkinID);
	}
	
    public virtual void SetTextureScale(float iScale)
    {
		foreach (WeaponCustomizationSprite sprite in weaponCustomizationSprites)
			sprite.SetTextureScale(iScale);
    }
}
