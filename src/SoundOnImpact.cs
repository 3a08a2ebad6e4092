using UnityEngine;

/// <summary>
/// On every collision, plays each SoundEnum in soundToPlay from this object, or soundToPlayInstead
/// in their place if one is set.
/// </summary>
public class SoundOnImpact : MonoBehaviour {
	
	public SoundEnum[] soundToPlay;
	public AudioClip soundToPlayInstead;
	public float velocityToInduceFullSound = 0f;
	public float velocityFactor = 1f;
	public bool speedEffectsVolume = false;

	protected void OnCollisionEnter (Collision iCollision)
	{
	    if (soundToPlay != null && soundToPlayInstead == null)
	    {
	        foreach (SoundEnum sound in soundToPlay)
	        {
	            SoundManager.PlaySound(sound, gameObject, false);
	        }
	    }
	    
        // This clip plays in place of the list above.
        if (soundToPlayInstead != null)
        {
            SoundManager.PlaySound(soundToPlayInstead, gameObject, false);
        }
	}
}
