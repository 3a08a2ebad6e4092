using UnityEngine;

// A sprite state. Basically just a picture that we can reference via the name and then
// select in the event system
[System.Serializable()]
public class SpriteState
{
	public 		string 		name;
	[HideInInspector]
	public string 	imgPath;
	[HideInInspector]
	public 		CSpriteFrame frameInfo;
	
	public SpriteState( string n, string p)
	{
		name = n;
		imgPath = p;
	}	
}

/// <summary>
/// Holds only the UV rectangle of a frame. Both Copy overloads and the copy constructors overwrite
/// just that field.
/// </summary>
[System.Serializable()]
public class CSpriteFrame : System.Object
{
	public Rect uvs;
	
	public CSpriteFrame() {}
	public CSpriteFrame(CSpriteFrame f)
	{
		uvs = f.uvs;
	}
	public CSpriteFrame(SPRITE_FRAME f)
	{
		uvs = f.uvs;
	}
	
	public void Copy(SPRITE_FRAME f)
	{
		uvs = f.uvs;
	}
	
	public void Copy(CSpriteFrame f)
	{
		uvs = f.uvs;
	}
}
