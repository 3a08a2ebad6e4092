using UnityEngine;
using System.Collections;

/// <summary>
/// Fish scenery. SwimAway slides the fish across its parent in local x over 5 seconds, keeping its
/// y and z. The start point lies 20 units plus the sprite's width to the left and the end point the
/// same distance to the right.
/// </summary>
public class AquariumFishScript : MonoBehaviour
{
	
	public FlammableScript detonateScript;
	
	protected float max_X;
	
	protected void Start()
	{
		// Sprite width, used to push the start and end of the swim off to the sides.
		max_X = gameObject.GetComponent<tk2dSprite>().GetBounds().size.x;
	}
	
	protected void OnTriggerEnter(Collider iCollider)
	{
		Debug.Log("OnTriggerEnter() collided with " + iCollider.gameObject.name);
	}
	
	protected void SwimAway()
	{
		 
		
		IEnumerator moveEnumerator = DoMove(5f);
		StartCoroutine(moveEnumerator);
			
        
	}
	
    //---------------------------------------------------------------------------------------------------
	IEnumerator DoMove(float time)
	{
			float moveTimer = time;
			while(moveTimer > 0f)
			{
				moveTimer -= Time.deltaTime;
				
				// Progress is (time − moveTimer) / time. With time 5, after 2.5 s the fish is
				// halfway, at x 0.
				transform.localPosition = Vector3.Lerp( new Vector3(-20f - max_X, transform.localPosition.y, transform.localPosition.z),
					new Vector3(20f + max_X, transform.localPosition.y, transform.localPosition.z), 
					(time - moveTimer) / time);
		    
			    yield return 0;
			}
	}
}
