// Stand-in for EZ GUI's SpriteText (the game's modified one): a text label that keeps its text, colour, font,
// visibility and width limit, and counts how many characters fit on one line.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public enum AnchorStrategy { FONT_BASED, COORDINATES }
	public enum SpriteTextPosition { none, left, right }

	public string text = "";
	public Color color = Color.white;
	public float maxWidth;
	public float characterSize = 1f;
	public TextAlignment TextAlign = TextAlignment.Left;
	public TextAsset font;
	public Material fontMaterial;
	public bool hidden;

	protected int numCharactersToUse;
	protected char prevChar;
	protected Vector2 _scale_ = Vector2.one;
	protected Vector2 scale = Vector2.one;
	protected Rect rect;
	protected AnchorStrategy anchorStrategy = AnchorStrategy.FONT_BASED;
	protected SpriteTextPosition anchorPosition = SpriteTextPosition.none;
	protected float _width, _height;
	protected bool hasEllipses;
	public Vector3 worldFromCursorPos;
	private Transform cursorTransform;

	public string Text
	{
		get { return text; }
		set { text = value ?? ""; Layout_Single_Line(); }
	}

	public Color Color
	{
		get { return color; }
		set { color = value; }
	}

	/// <summary>The label's scale, kept on its transform.</summary>
	public Vector3 Scale
	{
		get { return transform.localScale; }
		set { transform.localScale = value; }
	}

	public void SetColor(Color iColor)
	{
		color = iColor;
	}

	public void SetFont(TextAsset iFont, Material iFontMaterial)
	{
		font = iFont;
		fontMaterial = iFontMaterial;
	}

	public void Hide(bool iHide)
	{
		hidden = iHide;
	}

	public bool IsVisible()
	{
		return !hidden && gameObject.activeInHierarchy;
	}

	public void ScaleFont()
	{
	}

	/// <summary>The marker at the end of the text, made on first use as a child.</summary>
	protected Transform cursor
	{
		get
		{
			if (cursorTransform == null)
			{
				cursorTransform = new GameObject("cursor").transform;
				cursorTransform.parent = transform;
				cursorTransform.localPosition = Vector3.zero;
			}
			return cursorTransform;
		}
	}

	protected float GetSizeOfChar(char iChar, bool iIncludeKerning)
	{
		return characterSize;
	}

	protected bool NeedsTruncating()
	{
		return maxWidth > 0 && text.Length * characterSize > maxWidth;
	}

	protected void AddEllipses(bool iOnLeft)
	{
		hasEllipses = true;
	}

	protected void AnchorPositionBasedOnFontStrategy()
	{
	}

	protected void AnchorPositionBasedOnCoordinates()
	{
	}

	/// <summary>Lays the text out again: a text too wide for maxWidth is truncated.</summary>
	protected void Commit()
	{
		numCharactersToUse = text.Length;
		hasEllipses = false;
		if (NeedsTruncating())
			DoSingleLineTruncation();
	}

	protected virtual void DoSingleLineTruncation()
	{
	}

	protected virtual void Layout_Single_Line()
	{
		rect.width = maxWidth;
		Commit();
	}
}
