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
	
	private float distanceToBoss;
	public bool objectiveIsEnabled;
	
	
	/// <summary>
	/// The objective arrow shows while the ball is within minDistanceForObjective of the boss.
	/// </summary>
	private void Update()
	{
		BossScript boss = BossScript.GetBossObject();
		if(objectiveIsEnabled && boss != null){
			distanceToBoss = Vector3.Distance(transform.position, boss.transform.position);
			objectivePS.SetActive(distanceToBoss < minDistanceForObjective);
		}
	}
	
	/// <summary>
	/// Like every OnCollisionEnter, Unity calls this only when a non-kinematic Rigidbody is
	/// involved.
	/// </summary>
	protected void OnCollisionEnter(Collision iCollision) 
	{
		if(BossScript.IsCollideWithBoss(iCollision.collider))
			SoundManager.PlaySound(tennisBallHitSound, gameObject, false);
		else if(iCollision.collider.GetComponent<TennisRacketWeaponScript>() != null)
			lastHitRacketTrue = true;
	}
	
	/// <summary>
	/// A racket that returns the ball removes it, its objective arrow with it.
	/// </summary>
	public void selfDestroy()
	{
		Destroy(gameObject);
	}
}
