using UnityEngine;

public class VirusCustomizationIconScript : MonoBehaviour 
{
	// Virus Script
	public float wanderRadius;
	public float wanderSpeed;
	public float rotateSpeed;
	
	/// <summary>
	/// Default access is private; Unity still finds and calls FixedUpdate on the fixed physics
	/// step.
	/// </summary>
	void FixedUpdate()
	{
	
	}
}
