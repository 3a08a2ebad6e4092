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

	
	private void Update()
	{
		
	}
}
