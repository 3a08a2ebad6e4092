// Stand-in for 2D Toolkit's sprites: a sprite remembers its sprite name, colour and scale, and shows through its renderer.
// Its atlas is one material of its own whose texture holds real pixels (blank art: opaque white).
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
	public Material material;
	public Vector2 texelSize;
}

public class tk2dBaseSprite : MonoBehaviour
{
	public string spriteName = "";
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	public int atlasSize = 32;
	private Material atlas;

	/// <summary>The sprite collection's names; a sprite's id is its place there.</summary>
	private static readonly System.Collections.Generic.List<string> collection = new System.Collections.Generic.List<string>();

	/// <summary>The sprite's local bounds: a unit square at its scale.</summary>
	public Bounds GetBounds()
	{
		return new Bounds(Vector3.zero, scale);
	}

	public int spriteId
	{
		get { return GetSpriteIdByName(spriteName); }
		set { spriteName = collection[value]; }
	}

	/// <summary>The sprite shows its atlas through its renderer, active or not, as a prefab's renderer keeps its material.</summary>
	internal override void Loaded()
	{
		Renderer shown = GetComponent<Renderer>();
		if (shown != null)
			shown.sharedMaterial = CurrentSprite.material;
	}

	public int GetSpriteIdByName(string iName)
	{
		if (!collection.Contains(iName))
			collection.Add(iName);
		return collection.IndexOf(iName);
	}

	/// <summary>The sprite shown now: its name, and the atlas material and texture it comes from.</summary>
	public tk2dSpriteDefinition CurrentSprite
	{
		get
		{
			if (atlas == null)
			{
				Texture2D texture = new Texture2D(atlasSize, atlasSize);
				Color[] pixels = new Color[atlasSize * atlasSize];
				for (int i = 0; i < pixels.Length; i++)
					pixels[i] = Color.white;
				texture.SetPixels(pixels);
				atlas = new Material(Shader.Find("tk2d/BlendVertexColor"));
				atlas.mainTexture = texture;
			}
			tk2dSpriteDefinition definition = new tk2dSpriteDefinition();
			definition.name = spriteName;
			definition.material = atlas;
			definition.texelSize = new Vector2(atlas.mainTexture.width, atlas.mainTexture.height);
			return definition;
		}
	}

	public void SetSprite(string iSpriteName)
	{
		spriteName = iSpriteName;
	}

	/// <summary>A sprite chosen by its number in the collection (there is none here) is named by that number.</summary>
	public void SetSprite(int iSpriteId)
	{
		spriteName = iSpriteId.ToString();
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
	public Vector2 dimensions = Vector2.one;
}
