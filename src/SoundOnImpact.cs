using UnityEngine;

/// <summary>
/// On every collision, plays each SoundEnum in soundToPlay from this object and, if one is set,
/// soundToPlayInstead as well.
/// </summary>
public class SoundOnImpact : MonoBehaviour {
	
	public SoundEnum[] soundToPlay;
	public AudioClip soundToPlayInstead;
	public float velocityToInduceFullSound = 0f;
	public float velocityFactor = 1f;
	public bool speedEffectsVolume = false;

	protected void OnCollisionEnter (Collision iCollision)
	{
	    if (soundToPlay != null)
	    {
	        foreach (SoundEnum sound in soundToPlay)
	        {
	            SoundManager.PlaySound(sound, gameObject, false);
	        }
	    }
	    
        // This clip plays in addition to the list above, not in place of it.
        if (soundToPlayInstead != null)
        {
            SoundManager.PlaySound(soundToPlayInstead, gameObject, false);
        }
	}
}
