/*
 * Builds one swatch in the skin menu. InitScript reads the skin's info and sets tiling, offset and
 * _Angle on the icon material to show its gradient. It shows the lock while the player's level is
 * below the unlock level and routes presses on both click areas to the stored delegate with the
 * skin's id. A press also hides the new badge that UnlockCustomizationIcon turns on.
 */
using UnityEngine;

public class SkinMenuItemScript : MonoBehaviour
{
	public static float gradientTexX;
	public static float gradientTexY;
	public static bool staticInitialized = false;

	public GameObject skinIcon;
	public GameObject selectBox;
	public GameObject newIcon;
	public GameObject lockedIcon;
	public SpriteText displayName;
	public UIButton clickArea;
	public UIButton newIconClickArea;

	public delegate void SkinMenuItemClickedDelegate(SkinID iSkinID);
	public SkinMenuItemClickedDelegate skinMenuItemClickedDelegate;
		
	private SkinID skinID;
	private SkinInfo info;
		
	// Use this for initialization
	void Start ()
	{	
	}

	/// <summary>
	/// Paints the swatch with the skin's gradient, names it and locks it below its level.
	/// </summary>
	public void InitScript(SkinID iSkinID, SkinMenuItemClickedDelegate iSkinMenuItemClickedDelegate)
	{
		skinID = iSkinID;
		skinMenuItemClickedDelegate = iSkinMenuItemClickedDelegate;
		info = GameModel.instance.skinModel.allSkinInfo[skinID];
		// Renderer.material returns this renderer's own material instance, so these settings do
		// not spread to other swatches.
		Material material = skinIcon.GetComponent<Renderer>().material;
		material.SetTextureScale(GHConst.kPrimaryGradientMap, new Vector2(info.tilingX, info.tilingY));
		material.SetTextureOffset(GHConst.kPrimaryGradientMap, new Vector2(info.offsetX, info.offsetY));
		material.SetFloat("_Angle", info.rotation);
		displayName.Text = info.skinName;
		lockedIcon.SetActive(GameModel.instance.playerModel.playerInfo.level < info.levelToUnlock);
		newIcon.SetActive(false);
		ToggleSelectBox(false);
		clickArea.AddInputDelegate(SkinMenuItemHandler);
		newIconClickArea.AddInputDelegate(SkinMenuItemHandler);
	}
	
	void SkinMenuItemHandler(ref POINTER_INFO ptr)
	{
		// Only PRESS events pass. InitScript must run first, since it sets the delegate called
		// here.
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.PRESS)
			return;
		newIcon.SetActive(false);
		skinMenuItemClickedDelegate(skinID);
	}
	
	public void ToggleSelectBox(bool turnOn)
	{
		selectBox.SetActive(turnOn);
	}
	
	public void UnlockCustomizationIcon()
	{
		lockedIcon.SetActive(false);
		newIcon.SetActive(true);
	}

    
}
