using UnityEngine;

/// <summary>
/// The same swing fields as the cactus and racket scripts, but declared separately with no shared
/// base.
/// </summary>
public class SqueakyHammerCustomizationIconScript : MonoBehaviour 
{
	
	// Hammer Script
	public float swingAngle;
	public float swingTime;
	protected float swingTimer;
	protected bool swingingRight;

	
	/// <summary>
	/// Swings back and forth by swingAngle, once each swingTime.
	/// </summary>
	private void Update()
	{
		float angle = GHTool.Swing(ref swingTimer, ref swingingRight, swingAngle, swingTime);
		transform.localEulerAngles = new Vector3(0f, 0f, angle);
	}
}
