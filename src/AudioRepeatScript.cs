/*
 * Replays a clip again and again from Update. While the loop is on, a countdown by frame time
 * plays the clip when it reaches zero and is then refilled with either the fixed gap or the clip's
 * length. With playAtTransform set, the clip goes through SoundManager's background sound on this
 * transform and is skipped while this object's AudioSource is still playing; otherwise
 * SoundManager.PlaySound is used.
 */
using UnityEngine;

public class AudioRepeatScript : MonoBehaviour 
{

	public AudioClip repeatSound;
	public bool playSoundOnStart = true;
	
	public float repeateGap = 1.0f;
	public bool getGapFromAudioClip = false;	// if true, overrides repeatGap

	public float volume = 1.0f;	

	/// <summary>
	/// The timer starts at zero, so the first play happens on the first active frame.
	/// </summary>
	float timer = 0.0f;
	
	public bool playAtTransform = false; 
	private bool isPlaying = false;
	
	
	// Use this for initialization
	void Start () 
	{
		isPlaying = false;

	}
	
	void Update()
	{
		if(isPlaying == true)
		{
			timer -= Time.deltaTime;
			
			if(timer <= 0.0f)
			{
				if(playAtTransform == true)
				{
					AudioSource backgroundAudioSource = (AudioSource) this.gameObject.GetComponent(typeof(AudioSource));
					if (backgroundAudioSource != null && backgroundAudioSource.isPlaying)
					{
						// Returning leaves the timer at or below zero, so the check runs again
						// every frame until the source stops.
						return;	
					}
					else
					{
						SoundManager.instance.PlayBackgroundSound(this.transform, repeatSound, volume, Vector3.zero, false, 5.0f, 20.0f, true);
					}
				}
				else
				{

					SoundManager.PlaySound(repeatSound, gameObject, false, volume);
				}
				
				if(getGapFromAudioClip == true) timer = repeatSound.length;
				else timer = repeateGap;
			}
		}
		else if(playSoundOnStart == true)
		{
			// The loop is started from Update, so with playSoundOnStart set the first sound comes
			// one frame after the first Update.
			StartLoop();
		}
	}

	#region methods
	public void StartLoop()
	{
		isPlaying = true;
	}
	
	public void StopLoop()
	{
		isPlaying = false;
		// Cleared too, or the next Update would start the loop again.
		playSoundOnStart = false;
		if(playAtTransform == true)
		{
			AudioSource backgroundAudioSource = (AudioSource) this.gameObject.GetComponent(typeof(AudioSource));
			if (backgroundAudioSource != null)
				backgroundAudioSource.Stop();
		}
	}
	#endregion
}
