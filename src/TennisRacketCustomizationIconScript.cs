using UnityEngine;

/// <summary>
/// The same swing fields as the hammer script, kept separately.
/// </summary>
public class TennisRacketCustomizationIconScript : MonoBehaviour 
{
	// Tennis Racket Script
	public float swingAngle;
	public float swingTime;
	protected float swingTimer;
	protected bool swingingRight;
	
	private void Update()
	{
		
	}
}
