// Stand-in for EZ GUI's SpriteText: a text label that remembers its text and colour.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;

	public string Text
	{
		get { return text; }
		set { text = value; }
	}

	public Color Color
	{
		get { return color; }
		set { color = value; }
	}

	public void SetColor(Color iColor)
	{
		color = iColor;
	}
}
