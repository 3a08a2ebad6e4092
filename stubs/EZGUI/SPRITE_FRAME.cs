// Stand-in for EZ GUI's SPRITE_FRAME: one frame's rectangle in its atlas, in UV units.
using UnityEngine;

public struct SPRITE_FRAME
{
	public Rect uvs;
}
