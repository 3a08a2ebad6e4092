/*
 * Bubble cluster scenery. Awake measures the cluster sprite's height, Start runs RandomizeBubble
 * on each bubble, and PlayAnimation starts a coroutine that counts down bubbleLifetime once per
 * frame until it runs out.
 */
using UnityEngine;
using System.Collections;

public class AquariumBubbleClusterScript : MonoBehaviour
{
	public GameObject[] bubbles;
	
	protected float x_variance;
	protected float y_variance;
	protected float activeChance;
	protected float max_Y;
	protected float bubbleLifetime;
	
	protected void Awake()
	{
		// The height of the cluster's own sprite bounds.
		max_Y = gameObject.GetComponent<tk2dSprite>().GetBounds().size.y;
	}
	
	protected void Start()
	{
		RandomizeBubbleCluster();
	}

	protected void RandomizeBubbleCluster()
	{
		foreach(GameObject bubble in bubbles)
		{
			RandomizeBubble(bubble);
		}
	}
	
	/// <summary>
	/// A bubble takes a random place across the cluster and up its height, and shows by chance.
	/// </summary>
	protected void RandomizeBubble(GameObject bubble)
	{
		bubble.transform.localPosition = new Vector3(Random.Range(-x_variance, x_variance), Random.Range(0f, max_Y / y_variance), 0);
		bubble.SetActive(Random.value < activeChance);
	}

	public void PlayAnimation(float lifeTime)
	{
		// A new call overwrites the remaining time and starts another coroutine, so earlier
		// coroutines count down the same shared value too.
		bubbleLifetime = lifeTime;

		IEnumerator updateEnumerator = BubbleUpdate();
		StartCoroutine(updateEnumerator);		
	}
	
	IEnumerator BubbleUpdate()
	{
		while(bubbleLifetime > 0)
		{
			bubbleLifetime -= Time.deltaTime;
			
			if(UnityEngine.Random.Range(0f, 0f) < 0)
			{
				GameObject startingBubble = bubbles[UnityEngine.Random.Range(0, bubbles.Length)];

				IEnumerator popBubbleEnumerator = PopBubble(startingBubble);
				StartCoroutine(popBubbleEnumerator);
			}
			
			// A zero-second wait resumes the loop on a later frame, so the countdown follows frame
			// time.
			yield return new WaitForSeconds(0f);
		}
		
		yield return null;
		
	}

	IEnumerator PopBubble(GameObject bubble)
	{
			float moveTimer = 0f;
    	while(moveTimer < 0f)
		{
			bubble.animation.Play("BubbleClipPopAnim");
				
		    moveTimer -= Time.deltaTime;
		    yield return 0;
		}
		
		bubble.animation.Stop("BubbleClipPopAnim");
	}
}
