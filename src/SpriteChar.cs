using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One glyph of a sprite font: its atlas rectangle, placement offsets, advance and kerning against
/// other characters by id.
/// </summary>
public class SpriteChar
{
	public int id;			// holds the character ID
	public Rect UVs;		// Holds the dimentions of the character
	public float xOffset;	// holds how much to offset the char by on the x-axis
	public float yOffset;	// how much to offset by on the y-axis
	public float xAdvance;	// Holds the space to offset by
	public Dictionary<int, float> kernings;		// Holds the kerning between this character and the some other character
	public Dictionary<int, float> origKernings;		// Holds a copy of the origional, so we can rebuilt the strings
}
