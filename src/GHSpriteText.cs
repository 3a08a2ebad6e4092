/*
 * Extends SpriteText's single-line layout. Text wider than its scaled box is cut with an ellipsis
 * on the side set by truncatedOnLeft, and the cursor shows at the cut edge only under coordinate
 * anchoring. DoSingleLineTruncation decides where the cut falls and the cursor's scale, while
 * Layout_Single_Line sizes the box and places the cursor.
 */
using UnityEngine;

public class GHSpriteText : SpriteText
{
	public bool truncatedOnLeft;

	/// <summary>
	/// The text's own colour.
	/// </summary>
	public Color realColor
	{
		get { return Color; }
		set { Color = value; }
	}

	protected float cursorWidth;
	protected float cursorHeight;
	
	
	
	protected override void DoSingleLineTruncation()
	{
		float currentWidth = 0;
		
		numCharactersToUse = 0;

		foreach (char c in Text)
		{
			currentWidth += GetSizeOfChar(c, false);

			// The halving and doubling cancel, so the limit is the full scaled width. A rect 200
			// wide at scales 1 and 0.5 cuts once the running width reaches 100.
			if (currentWidth >= (_scale_.x * scale.x * rect.width * 0.5f) * 2)
			{
				if (truncatedOnLeft)
					AddEllipses(true);
				else
					AddEllipses(false);
				// A unit scale shows the cursor where Layout_Single_Line places it at the cut, with
				// coordinate anchoring; elsewhere, and for a text that fits, a zero scale hides it.
				cursor.localScale = anchorStrategy == AnchorStrategy.COORDINATES ? new Vector3(1,1,1) : new Vector3(0,0,0);
				return;
			}	
			
			numCharactersToUse++;
			prevChar = c;
		}

		cursor.localScale = new Vector3(0,0,0);
	}
	
	protected override void Layout_Single_Line()
	{
		rect.width = maxWidth;
		if (NeedsTruncating())
		{
			rect.width = _scale_.x * scale.x * rect.width;
		}

		if(anchorStrategy == AnchorStrategy.FONT_BASED || NeedsTruncating() == false)
			AnchorPositionBasedOnFontStrategy();
		else if(anchorStrategy == AnchorStrategy.COORDINATES)
		{
			AnchorPositionBasedOnCoordinates();

			// The cursor sits half its width inside the edge: top-left when cut on the left,
			// bottom-right otherwise. Without an anchor position it sits at the centre.
			float leftSideX = SpriteTextPosition.none == anchorPosition ? 0.0f : -rect.width * 0.5f + cursorWidth * 0.5f;
			float rightSideX = SpriteTextPosition.none == anchorPosition ? 0.0f : rect.width * 0.5f - cursorWidth * 0.5f;

			float leftY = SpriteTextPosition.none == anchorPosition ? 0.0f : rect.height * 0.5f;
			float rightY = SpriteTextPosition.none == anchorPosition ? 0.0f : -rect.height * 0.5f;

			cursor.localPosition = new Vector3(truncatedOnLeft ? leftSideX : rightSideX , 
				truncatedOnLeft ? leftY : rightY , cursor.localPosition.z);

			worldFromCursorPos = transform.TransformPoint(new Vector3(truncatedOnLeft ? leftSideX : rightSideX , 
				truncatedOnLeft ? leftY : rightY , cursor.localPosition.z));
		}
		
		_width = rect.width;
		_height = rect.height;
		Commit();
	}
}
