using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds wave and drag tuning values and a list of rigid bodies that others can read but only this
/// class can replace.
/// </summary>
public class AquariumWaterPhysicsScript : MonoBehaviour
{
	public List<Rigidbody> rigidBodies {private set; get;}

	protected float 			waveUpdateFrequency;
	protected float 			waveForce;
	protected float 			waveForceVariance;
	protected float				waveTorque;
	protected float				waterDrag;
	protected float				waveDirection;

	
	protected void Awake()
	{
		rigidBodies = new List<Rigidbody>();
	}

	//---------------------------------------------------------------------------------------------------
	protected void Start()
	{
		InvokeRepeating("ApplyRandomDirectionalForce", waveUpdateFrequency, waveUpdateFrequency);
	}

	//---------------------------------------------------------------------------------------------------
	/// <summary>
	/// A body entering the water is slowed by its drag and rocked by the waves from then on.
	/// </summary>
	protected void OnTriggerEnter( Collider iCollider )
	{
		Rigidbody body = iCollider.rigidbody;
		if (body == null || rigidBodies.Contains(body))
			return;
		body.drag = waterDrag;
		rigidBodies.Add(body);
	}
	
	/// <summary>
	/// Each wave pushes every body in the water along the wave's direction (degrees from the right)
	/// with a varying force, and turns it a little either way.
	/// </summary>
	protected void ApplyRandomDirectionalForce()
	{
		Vector3 direction = Quaternion.AngleAxis(waveDirection, Vector3.forward) * Vector3.right;
		foreach (Rigidbody body in rigidBodies)
		{
			if (body == null)
				continue;
			body.AddForce(direction * (waveForce + Random.Range(-waveForceVariance, waveForceVariance)));
			body.AddTorque(Vector3.forward * Random.Range(-waveTorque, waveTorque));
		}
	}

	//---------------------------------------------------------------------------------------------------
	protected void OnDestroy()
	{
		CancelInvoke();
		rigidBodies.Clear();
	}
}
