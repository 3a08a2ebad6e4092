// Stand-in for 2D Toolkit's sprites: a sprite remembers its sprite name, colour and scale, and shows through its renderer.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public string spriteName = "";
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;

	public int spriteId
	{
		get { return spriteName.GetHashCode(); }
	}

	public void SetSprite(string iSpriteName)
	{
		spriteName = iSpriteName;
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
	public Vector2 dimensions = Vector2.one;
}
