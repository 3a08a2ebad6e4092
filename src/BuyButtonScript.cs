/*
 * Holds a star-trail ParticleSystem, four corner Transforms and an incScale value for the buy
 * button's activation animation.
 */
using UnityEngine;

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

	}
}
