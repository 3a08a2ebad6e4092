/*
 * Destroys its game object after destroyTime seconds, optionally winding down particle systems and
 * playing an EZAnimation in reverse first. Start begins the DestroyTimer coroutine, and
 * ResetDestroyTimer restarts it. The coroutine waits, lets the particle systems run out their
 * particles' lifetimes, calls destroyObjectCall and then destroys the object.
 */
using UnityEngine;
using System.Collections;

public class AutoDestroyObject : MonoBehaviour {

	public float destroyTime = 5f;
	public bool useParticleSystem = false;
	public GameObject autoDestroyPS;

	public ParticleSystem rampDownPS;
	public ParticleSystem rampDownPS2;

	public delegate void DestroyObjectCall();
	public DestroyObjectCall destroyObjectCall;

	public bool fadeOut = false;
	public float fadeOutTime = 0.3f;

	// Use this for initialization
	void Start () {
		
		// The fade is kept only when an EZAnimation is present, so the later GetComponent call
		// finds one.
		fadeOut = fadeOut && GetComponent<EZAnimation>();

		StartCoroutine(DestroyTimer());
	}
	
	public void ResetDestroyTimer(float newDestroyTime)
	{
		
		destroyTime = newDestroyTime;
		// The running DestroyTimer, this script's only coroutine, is stopped, so only the new
		// deadline destroys the object.
		StopAllCoroutines();
		StartCoroutine(DestroyTimer());
	}
	
	public void ResetDestroyTimer()
	{
		
		ResetDestroyTimer(destroyTime);
	}
	
	private IEnumerator DestroyTimer()
	{
		// With fading on, the fade time is taken off this wait and added back at the end. For
		// example, destroyTime 5 with fadeOutTime 0.3 gives a wait of 4.7 and then 0.3.
		yield return new WaitForSeconds (destroyTime - (fadeOut ? fadeOutTime : 0));

		if (fadeOut)
			GetComponent<EZAnimation>().PlayReverse();

		if (autoDestroyPS != null)
		{
			ParticleSystem particleSystem = autoDestroyPS.GetComponent<ParticleSystem>();
		  	particleSystem.loop = false;
		  	particleSystem.Stop();
		  	// This waits out the particles already emitted before the object goes away.
		  	yield return new WaitForSeconds(particleSystem.startLifetime);
		}
		
		if( useParticleSystem == true)
		{
			if(rampDownPS != null)
			{
				rampDownPS.Stop();
				yield return new WaitForSeconds(rampDownPS.startLifetime);
				foreach (ParticleSystem ps in rampDownPS2.GetComponentsInChildren<ParticleSystem>())
				{
					ps.loop = false;
					ps.Stop();
				}
				foreach (ParticleSystem ps in rampDownPS2.GetComponentsInChildren<ParticleSystem>())
				{
					// This waits only on the first child system's lifetime and then breaks out of
					// the loop.
					yield return new WaitForSeconds(ps.startLifetime);
					break;
				}
			}
		}
		
		yield return new WaitForSeconds(fadeOut ? fadeOutTime : 0);

		if ( destroyObjectCall != null )
		{
			destroyObjectCall();
		}

		Destroy(this.gameObject);
	}
}
