using UnityEngine;

public class WeaponCustomizationSpriteLWF : WeaponCustomizationSprite
{
	public WeaponID weaponID;
	
	protected override void Start()
	{
		// Reading .material after assigning the shared prefab yields a per-renderer copy, so skin
		// settings stay on this weapon only.
		GetComponent<Renderer>().material = GameManager.gradientMatPrefab;
		
		mat = GetComponent<Renderer>().material;
		
		// Does not call base.Start. The skin is applied before the texture scale.
		SetSkin(WeaponCustomize.getWeaponSkin(weaponID));
		SetTextureScale(GameManager.WeaponCustomizationTexRatio);
		
		GameManager.UpdateShaderSize(mat, GameManager.kWeaponCustomizationShaderScaler);
	}
	
	public override void SetTextureScale(float newScale)
	{
		switch(weaponID)
		{
			case WeaponID.Toothpick:
				base.SetTextureScale(GameManager.WeaponCustomizationTexRatio * GameManager.kSmallWeaponScaler);
				break;
			default:
				base.SetTextureScale(GameManager.WeaponCustomizationTexRatio);
				break;
		}
	}
	
	public override void SetSkin(SkinID iSkin)
	{
		base.SetSkin(iSkin);
		
		switch(weaponID)
		{
			case WeaponID.Toothpick:
				mat.SetTextureScale(GameManager.kMainTexture, 
					new Vector2(GameManager.kSmallWeaponScaler, GameManager.kSmallWeaponScaler));
				// Shrinks the main texture and centers it; a scaler of 0.5 gives an offset of 0.25
				// on each axis.
				mat.SetTextureOffset(GameManager.kMainTexture, new Vector2((1 - GameManager.kSmallWeaponScaler) / 2, (1 - GameManager.kSmallWeaponScaler) / 2));
				break;
			default:
				mat.SetTextureScale(GameManager.kMainTexture, new Vector2(1f, 1f));
				mat.SetTextureOffset(GameManager.kMainTexture, new Vector2(0f, 0f));
				break;
		}
	}
}
