using UnityEngine;

/// <summary>
/// A plain MonoBehaviour, not a WeaponCustomizationIconScript, so skin switching through that base
/// never reaches it.
/// </summary>
public class BlowfishCustomizationIconScript : MonoBehaviour 
{
	// Blowfish Script
	public GameObject eye;
	public float eyemovement;
	public float eyeRadius;
	public Transform eyeCenter;

	protected virtual void Start()
	{
	}
	
	/// <summary>
	/// Runs on the fixed physics timestep, not once per frame, so its step is independent of frame
	/// rate.
	/// </summary>
	protected virtual void FixedUpdate()
	{
	}
	
	protected virtual void MoveEye()
	{
		
	}
}
