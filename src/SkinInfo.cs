/*
 * One catalog skin: its ID, category, cost, unlock level, 17+ flag and gradient layout. The
 * display name is chosen once, in the game's language at construction time.
 */
using UnityEngine;

public class SkinInfo
{

	private SkinID _skinID;
	private SkinCategory _skinCategory;
	private string _skinName;
	private float _skinCost;
	private int _levelToUnlock;
	private bool _isSeventeenPlus;

	/// <summary>
	/// How the skin's gradient lies on a weapon: tiling, offset and rotation.
	/// </summary>
	public float tilingX = 1f, tilingY = 1f, offsetX, offsetY, rotation;
	
	public SkinInfo( SkinID iSkinID , SkinCategory iSkinCategory , float iCost , string[] iDisplayNames, int levelToUnlock, bool isSeventeenPlus )
	{
		skinID = iSkinID;
		skinCategory = iSkinCategory;
		skinCost = iCost;
		int language = (int)GameModel.language;
		// Falls back to the first name when the language index is past the array's end.
		skinName = language < iDisplayNames.Length ? iDisplayNames[language] : iDisplayNames[0];
		this.levelToUnlock = levelToUnlock;
		this.isSeventeenPlus = isSeventeenPlus;
	}
	
	public SkinID skinID
	{
		get { return _skinID; }
		private set { _skinID = value; }
	}
	
	public SkinCategory skinCategory
	{
		get { return _skinCategory; }
		private set { _skinCategory = value; }
	}
	
	public string skinName
	{
		get { return _skinName; }
		private set { _skinName = value; }
	}
	
	public float skinCost
	{
		get { return _skinCost; }
		private set { _skinCost = value; }
	}
	
	public int levelToUnlock
	{
		get { return _levelToUnlock; }
		private set { _levelToUnlock = value; }
	}
	
	public bool isSeventeenPlus
	{
		get { return _isSeventeenPlus; }
		private set { _isSeventeenPlus = value; }
	}


}
