/*
 * Gives a weapon sprite the shared gradient material and the weapon's saved skin. Awake installs
 * the material so that the base Initialize keeps it instead of reading the renderer. Start applies
 * the skin, then the texture scale, then the shader size. Toothpicks draw their main texture
 * shrunk by kSmallWeaponScaler and centred.
 */
using UnityEngine;

public class WeaponCustomizationSpriteLWF : WeaponCustomizationSprite
{
	public WeaponID weaponID;
	
	/// <summary>
	/// The material is ready before any Start, as the icon script may skin this sprite first.
	/// </summary>
	protected void Awake()
	{
		// Reading material after assigning it gets the renderer's own instance, so skin changes do
		// not touch the shared prefab material.
		GetComponent<Renderer>().material = GameModel.instance.gradientMatPrefab;
		
		mat = GetComponent<Renderer>().material;
	}

	protected override void Start()
	{
		SetSkin(GameModel.instance.weaponModel.allWeaponInfo[weaponID].skinID);
		SetTextureScale(GHConst.WeaponCustomizationTexRatio);
		
		GHTool.UpdateShaderSize(mat, GHConst.kWeaponCustomizationShaderScaler);
	}
	
	/// <summary>
	/// newScale is ignored. The base ratio is always used, scaled down for Toothpick. The base call
	/// ends by calling SetSkin, which reapplies the main texture settings below.
	/// </summary>
	public override void SetTextureScale(float newScale)
	{
		switch(weaponID)
		{
			case WeaponID.Toothpick:
				base.SetTextureScale(GHConst.WeaponCustomizationTexRatio * GHConst.kSmallWeaponScaler);
				break;
			default:
				base.SetTextureScale(GHConst.WeaponCustomizationTexRatio);
				break;
		}
	}
	
	public override void SetSkin(SkinID iSkin)
	{
		base.SetSkin(iSkin);
		
		switch(weaponID)
		{
			case WeaponID.Toothpick:
				mat.SetTextureScale(GHConst.kMainTexture, 
					new Vector2(GHConst.kSmallWeaponScaler, GHConst.kSmallWeaponScaler));
				// An offset of (1 - s) / 2 centres the shrunk texture. For example, s = 0.5 gives
				// an offset of 0.25 on each axis.
				mat.SetTextureOffset(GHConst.kMainTexture, new Vector2((1 - GHConst.kSmallWeaponScaler) / 2, (1 - GHConst.kSmallWeaponScaler) / 2));
				break;
			default:
				mat.SetTextureScale(GHConst.kMainTexture, new Vector2(1f, 1f));
				mat.SetTextureOffset(GHConst.kMainTexture, new Vector2(0f, 0f));
				break;
		}
	}
}
