/*
 * Holds layout and animation settings for a UI element: one of nine anchors, in and out easing
 * types, a duration and a delay.
 */
using UnityEngine;

public class UILocationInfo : MonoBehaviour 
{
	public enum Anchor
	{
		/// <summary>
		/// Numbering starts at 1, so the default value 0 matches no named anchor.
		/// </summary>
		TopLeft = 1,
		TopCenter,
		TopRight,
		CenterLeft,
		Center,
		CenterRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	};
	public Anchor anchor;
	
	public EZAnimation.EASING_TYPE InAnimationType = EZAnimation.EASING_TYPE.Linear;
	public EZAnimation.EASING_TYPE OutAnimationType = EZAnimation.EASING_TYPE.Linear;
	public float animDuration;
	public float delay;
	
	public bool isOut
	{
		set
		{
			
		}
	}
	
	bool initialized = false;
	
	public void Start() 
	{
	}
}
