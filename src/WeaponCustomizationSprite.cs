using UnityEngine;

public class WeaponCustomizationSprite : MonoBehaviour
{	
	protected Texture texture;
	protected Material mat;
	protected SkinID currentSkin;
	
	protected bool initialized = false;
	
	protected float gradientTexX;
	protected float gradientTexY;
	
	protected float textureScale;

	protected virtual void Start()
	{
		SetTextureScale(GHConst.WeaponCustomizationTexRatio);
	}
	
	/// <summary>
	/// The sprite paints its own renderer, unless a subclass set mat first; the skin's gradient is
	/// fitted to the texture on it.
	/// </summary>
	protected void Initialize()
	{
		if(initialized)
			return;
		initialized = true;
		if(mat == null)
			mat = renderer.material;
		texture = mat.mainTexture;
	}
	
	/// <summary>
	/// Fits the gradient maps to the texture; the skin already worn is kept on them.
	/// </summary>
	public virtual void SetTextureScale(float newScale)
	{
		Initialize();
		textureScale = newScale;
		// sets the tiling with whats available from gradient sprite
		if(texture)
		{
			// Scales the gradient maps to the CustomWeaponX by CustomWeaponY region, e.g. 256 /
			// 1024 = 0.25.
			gradientTexX = GHConst.CustomWeaponX / texture.width;
			gradientTexY = GHConst.CustomWeaponY / texture.height;

			mat.SetTextureScale(GHConst.kPrimaryGradientMap, new Vector2(gradientTexX, gradientTexY));
			mat.SetTextureScale(GHConst.kBlackOutlineMap, new Vector2(gradientTexX, gradientTexY));
		}
		renderer.material.mainTextureScale = new Vector2(newScale, newScale);
		SetSkin(currentSkin);
	}
	
	public virtual void SetSkin(SkinID iSkin)
	{
		Initialize();
		currentSkin = iSkin;
		SkinInfo skinData = GameModel.instance.skinModel.allSkinInfo[currentSkin];
		
		// set shader parameters (tiling, texture offsets and rotation)
		if(texture)
		{
			gradientTexX = GHConst.CustomWeaponX / texture.width;
			gradientTexY = GHConst.CustomWeaponY / texture.height;
			
			// At a full-texture ratio (1 by 1) the gradient tiling is left unchanged. Offset and
			// _Angle are always rewritten from the skin.
			if(gradientTexX != 1 || gradientTexY != 1)
				mat.SetTextureScale(GHConst.kPrimaryGradientMap, new Vector2(gradientTexX * skinData.tilingX, gradientTexY * skinData.tilingY));
			mat.SetTextureOffset(GHConst.kPrimaryGradientMap, new Vector2(skinData.offsetX, skinData.offsetY));
			mat.SetFloat("_Angle", skinData.rotation);
		}
	}
}
