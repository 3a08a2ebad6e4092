/*
 * Holds a star-trail ParticleSystem, four corner Transforms and an incScale value for the buy
 * button's activation animation.
 */
using UnityEngine;
using System.Collections;

public class BuyButtonScript : MonoBehaviour
{
    public ParticleSystem starTrail;
    public Transform topLeft;
    public Transform topRight;
    public Transform bottomLeft;
    public Transform bottomRight;
    float incScale;

    // invoked to trigger the button activation
	public void startAnimation()
	{
		iTween.PunchScale(gameObject, new Vector3(incScale, incScale, 0f), 0.5f);
		StartCoroutine(OrbitCorners());
	}

	/// <summary>
	/// The trail goes round the button's corners, a side every quarter second, while the button is shown.
	/// </summary>
	IEnumerator OrbitCorners()
	{
		Transform[] corners = { topLeft, topRight, bottomRight, bottomLeft };
		starTrail.transform.position = topLeft.position;
		starTrail.Play();
		for (int i = 1; ; i++)
		{
			iTween.MoveTo(starTrail.gameObject, corners[i % corners.Length].position, 0.25f);
			yield return new WaitForSeconds(0.25f);
		}
	}
}
