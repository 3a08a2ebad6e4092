/*
 * Sets each runnable inside the trigger to its velocity times deltaTime times pushForce, with z
 * set to zero; e.g. velocity (10, 5), deltaTime 0.02 and pushForce 5 give (1, 0.5).
 */
using UnityEngine;

public class PushTrigger : MonoBehaviour {

	public float pushForce;
	void OnTriggerStay(Collider iCollider)
	{
		if(iCollider.gameObject.tag == GHConst.TAG_RUNNABLE)
		{
			float velocityX = iCollider.rigidbody.velocity.x;
			float velocityY = iCollider.rigidbody.velocity.y;
			velocityX *= Time.deltaTime * pushForce;
			velocityY *= Time.deltaTime * pushForce;
			iCollider.rigidbody.velocity  = new Vector3(velocityX, velocityY, 0);
		}
	}
}
