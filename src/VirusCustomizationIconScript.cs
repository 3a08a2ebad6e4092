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
	private Vector3 wanderCenter;
	private Vector3 wanderTarget;
	private bool isWandering;

	/// <summary>
	/// Heads for a point within wanderRadius of where it started, picks another on arrival, and
	/// turns as it goes.
	/// </summary>
	void FixedUpdate()
	{
		if (!isWandering)
		{
			wanderCenter = wanderTarget = transform.localPosition;
			isWandering = true;
		}
		if (transform.localPosition == wanderTarget)
			wanderTarget = wanderCenter + (Vector3)(Random.insideUnitCircle * wanderRadius);
		transform.localPosition = Vector3.MoveTowards(transform.localPosition, wanderTarget, wanderSpeed * Time.fixedDeltaTime);
		transform.Rotate(0f, 0f, rotateSpeed * Time.fixedDeltaTime);
	}
}
