using UnityEngine;

public class SkinMenuItemScript : MonoBehaviour
{
	/// <summary>
	/// Static, so shared by every skin item. staticInitialized starts false.
	/// </summary>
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

	/// <summary>
	/// Clicks are reported by SkinID only.
	/// </summary>
	public delegate void SkinMenuItemClickedDelegate(SkinID iSkinID);
	public SkinMenuItemClickedDelegate skinMenuItemClickedDelegate;
		
	private SkinID skinID;
	private SkinInfo info;
		
	// Use this for initialization
	void Start ()
	{	
	}

	public void InitScript(SkinID iSkinID, SkinMenuItemClickedDelegate iSkinMenuItemClickedDelegate)
	{

	}
	
	void SkinMenuItemHandler(ref POINTER_INFO ptr)
	{

	}
	
	public void ToggleSelectBox(bool turnOn)
	{

	}
	
	public void UnlockCustomizationIcon()
	{

	}

    
}
