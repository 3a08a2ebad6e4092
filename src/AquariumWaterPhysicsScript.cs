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
	}

	//---------------------------------------------------------------------------------------------------
	protected void Start()
	{
	}

	//---------------------------------------------------------------------------------------------------
	protected void OnTriggerEnter( Collider iCollider )
	{
	}
	
	protected void ApplyRandomDirectionalForce()
	{
	}

	//---------------------------------------------------------------------------------------------------
	protected void OnDestroy()
	{
	}
}
