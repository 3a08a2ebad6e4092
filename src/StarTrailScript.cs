/*
 * Moves this object around a rectangle of four corner transforms and back along the reverse loop,
 * so its particle system draws a trail. StartTrail runs the doTrail coroutine, which hands each
 * leg to iTween; StopTrail halts it, and force switches between the two.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StarTrailScript : MonoBehaviour 
{
    public ParticleSystem starTrail;
    public Transform topLeft;
    public Transform topRight;
    public Transform bottomLeft;
    public Transform bottomRight;
    public float orbitDuration;
    public float waitDuration;
    float horizontalTime;
    float verticalTime;
    bool isTrailOn;

    /// <summary>
    /// Turning it on starts the trail; off stops it.
    /// </summary>
    public bool force
    {
        set
        {
            isTrailOn = value;
            if (value)
                StartTrail();
            else
                StopTrail();
        }
    }

	// Use this for initialization
	void Start () 
    {
        starTrail.enableEmission = true;
        // Advances the particle system 20 seconds at startup so the trail is already populated
        // when first seen.
        starTrail.Simulate(20f);
	}

    public void StartTrail()
    {
        // Stopping first keeps at most one doTrail running; otherwise two loops would issue
        // competing MoveTo calls.
        StopTrail();
        StartCoroutine("doTrail");
    }

    IEnumerator doTrail()
    {
        while (true)
        {
            // The last entry is null when waitDuration is positive, which makes the loop below
            // pause for waitDuration instead of moving.
            Transform[] waypoints = { topLeft, topRight, bottomRight, bottomLeft, topLeft, bottomLeft, bottomRight, topRight, topLeft, waitDuration > 0 ? null : transform};
            for (int i = 0; i < waypoints.Length; i++)
            {
                if (waypoints[i] == null) //wait time
                {
                    yield return new WaitForSeconds(waitDuration);
                    continue;
                }

                // Leg time is orbitDuration scaled by leg length over the top-edge length: with
                // orbitDuration 4, a 10-unit top edge and a 5-unit leg, the move takes 2 seconds.
                float lTime = orbitDuration * Vector3.Distance(transform.position, waypoints[i].position) / Vector3.Distance(topLeft.position, topRight.position);
                iTween.MoveTo(gameObject, waypoints[i].position, lTime);
                yield return new WaitForSeconds(lTime);
            }
        }
    }

    public void StopTrail()
    {
        StopCoroutine("doTrail");
    }
}
