/*
 * Inspector-only settings for one stage's camera, read through FindObjectOfType by CameraScript
 * when the stage changes; its own Start does nothing.
 */
using UnityEngine;

public class CameraFollowScript : MonoBehaviour
{
    public float bossBoundX;
    public float bossBoundY;
    public float widerBossBoundX;
    public float widerBossBoundY;
    public float minX;
    public float maxX;
    public float minY;
    public float maxY;
    public bool followX;
    public bool followY;
    public ParallaxObjectScript[] backgroundParralaxObjects;
    public bool parallaxX;
    public bool parallaxY;

    private void Start()
    {
    }
}
