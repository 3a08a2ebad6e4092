using UnityEngine;

/// <summary>
/// A plain MonoBehaviour whose only hook is Start.
/// </summary>
public class MeteorCustomizationIconScript : MonoBehaviour 
{
	// Meteor Script
	public float spinSpeed;
	
    /// <summary>
    /// Spins a full turn every 360 / spinSpeed seconds, for as long as it is shown.
    /// </summary>
    private void Start()
    {
		iTween.RotateBy(gameObject, iTween.Hash("z", 360f, "time", 360f / spinSpeed, "looptype", iTween.LoopType.loop));
    }
}
