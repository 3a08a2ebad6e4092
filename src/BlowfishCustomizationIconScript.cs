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
		eye.transform.localPosition = eyeCenter.localPosition;
	}
	
	/// <summary>
	/// Runs on the fixed physics timestep, not once per frame, so its step is independent of frame
	/// rate.
	/// </summary>
	protected virtual void FixedUpdate()
	{
		MoveEye();
	}
	
	/// <summary>
	/// The eye jitters by up to eyemovement a step and stays within eyeRadius of its centre.
	/// </summary>
	protected virtual void MoveEye()
	{
		Vector3 offset = eye.transform.localPosition + (Vector3)(Random.insideUnitCircle * eyemovement) - eyeCenter.localPosition;
		if (offset.magnitude > eyeRadius)
			offset = offset.normalized * eyeRadius;
		eye.transform.localPosition = eyeCenter.localPosition + offset;
	}
}
