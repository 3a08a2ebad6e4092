/*
 * Holds inspector settings for scaling a sprite over time with an easing type; Start and Update
 * are empty.
 */
using UnityEngine;

public class AutoScaleSpriteScript : MonoBehaviour 
{
	public float scaleTime = 0f;
	protected float scaleTimer = 0f;
	public bool autostart = true;
	private bool scalingDown = false;
	public EZAnimation.EASING_TYPE easingType = EZAnimation.EASING_TYPE.NONE;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
