/*
 * Plays a collision sound when this object hits something whose name passes a configured filter,
 * limited by a remaining-hit count, a cooldown and the other body's speed. Start copies the hit
 * allowance and starts a coroutine that lowers the cooldown five times a second. OnCollisionEnter
 * checks the name filter, then the count and cooldown, and only then the speed, before asking
 * SoundManager to play the clip.
 */
using UnityEngine;
using System.Collections;

public class AudioCollideScript : MonoBehaviour 
{


	#region AudioCollideScriptSettings
	const float SLOW_UPDATE_FREQUENCY = 5.0f;
	
	public float volume = 1.0f;
	
	public string[] collideObjectName;
	public AudioClip collideSound;
	
	public int canCollideTimesUntilDragging = 1;
	public bool draggingResetsCollideCount = false;
	public GameObject dragger = null;
	
	public bool canCollideWithSameType = false;
	
	public float soundCoolDown = 0.0f;
	public float minVelocity = 0.0f;
	
	public bool needToBeDraggedToMakeSound = false;
	
	#endregion
	
	
	int currentRemainCollide = 0;
	float currentCoolDownTimer = 0.0f;
	
	float SLOW_DELTA;
	
	
	
	// Use this for initialization
	void Start () 
	{
		
		currentRemainCollide = canCollideTimesUntilDragging; 
		
		// At 5 Hz each tick is 0.2 s, so a soundCoolDown of 1.0 clears after five ticks.
		SLOW_DELTA = 1/SLOW_UPDATE_FREQUENCY; 
		StartCoroutine(SlowUpdate());
		
	}
	
	// Update run at a much lower frequency
	IEnumerator SlowUpdate()
	{
		while ( true )
		{
			if(currentCoolDownTimer > 0.0f)
			{
				currentCoolDownTimer -= SLOW_DELTA;
				if(currentCoolDownTimer < 0)currentCoolDownTimer = 0;
			}
			
			yield return new WaitForSeconds(SLOW_DELTA);
		}
	}
	
	#region collisions
	
	
	void OnCollisionEnter(Collision collision)
	{
		
		bool collideOK = false;
		
		if(collideObjectName != null)
		{
			
			
			for(int i = 0; i < collideObjectName.Length; i++)
			{
				// This is a substring match, so the entry "Box" matches "WoodBox(Clone)". Any
				// entry that contains "All" accepts every object.
				if((collision.gameObject.name.Contains(collideObjectName[i])) || (collideObjectName[i].Contains("All")))
				{
					
					collideOK = true;
					break;
				}
				
			}
		
		}
		
		
		if((collideOK == true) && (currentCoolDownTimer <= 0.0f) && (currentRemainCollide > 0))
		{
			
			// The count and cooldown are spent even when the speed test below then suppresses the
			// sound.
			currentRemainCollide -= 1;
			currentCoolDownTimer = soundCoolDown;		// Makes sure we have a cool down period
			if ( collision.gameObject.rigidbody == null || collision.gameObject.rigidbody.velocity.magnitude >= minVelocity)
			{
				SoundManager.PlaySound(collideSound, gameObject, false, volume);

			}
		}
		
		
	}
	#endregion
}
