using UnityEngine;

/// <summary>
/// A plain MonoBehaviour with only Start, so it runs once and never per frame.
/// </summary>
public class ElectricGrenadeCustomizationIconScript : MonoBehaviour {
	
	// Electric Grenade Music Note Script.
	private void Start()
	{
		GetComponentInChildren<ParticleSystem>().Play();
	}
}
