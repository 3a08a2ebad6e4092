using UnityEngine;

public class SardineFishScript : MonoBehaviour {
	
	public float waitTime;
	protected StageID currentStage;
	
	/// <summary>
	/// Runs once, before the first frame update.
	/// </summary>
	private void Start()
	{
	
	}
	
	// Called when the sardine object comes into contact with another collider
	protected void OnCollisionEnter(Collision iCollision) 
	{
		
	}
}
