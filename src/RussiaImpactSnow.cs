/*
 * Spawns a snow effect at any runnable or weapon that enters the trigger faster than
 * velocityToTrigger; the entering object needs a rigidbody for the speed check.
 */
using UnityEngine;

public class RussiaImpactSnow : MonoBehaviour {
	
	public GameObject snowPSPrefab;
	public float velocityToTrigger;
	
	protected void OnTriggerEnter(Collider iCollider)
	{
		if(iCollider.gameObject.CompareTag(GHConst.TAG_RUNNABLE) || iCollider.gameObject.CompareTag(GHConst.TAG_WEAPON))
		{
			if(iCollider.rigidbody.velocity.magnitude > velocityToTrigger)
			{
				GameObject hitEffectGO = Instantiate(snowPSPrefab) as GameObject;
				hitEffectGO.transform.position = iCollider.gameObject.transform.position;
			}
		}
	}
}
