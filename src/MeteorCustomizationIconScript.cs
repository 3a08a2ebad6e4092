using UnityEngine;

/// <summary>
/// A plain MonoBehaviour whose only hook is Start.
/// </summary>
public class MeteorCustomizationIconScript : MonoBehaviour 
{
	// Meteor Script
	public float spinSpeed;
	
    private void Start()
    {
		
    }
}
