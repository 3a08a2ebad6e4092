using UnityEngine;

public class TennisBallScript : MonoBehaviour 
{
	
	// Tennis Ball Script
	
	public AudioClip tennisBallHitSound; // The Sound Effect for when a Tennis Ball bounces off the hero
	
	/// <summary>
	/// Public, so the inspector can set or swap it.
	/// </summary>
	public GameObject objectivePS;			 //  The object arrow is the same thing as an objective arrow.
	protected bool lastHitRacketTrue;
	public float minDistanceForObjective;		// this is the minimum distance between the heroes and the crates with the objective arrow
	
	private float ballLocation;
	public bool objectiveIsEnabled;
	
	
	private void Update()
	{
		
	}
	
	/// <summary>
	/// Like every OnCollisionEnter, Unity calls this only when a non-kinematic Rigidbody is
	/// involved.
	/// </summary>
	protected void OnCollisionEnter(Collision iCollision) 
	{
		
	}
}
