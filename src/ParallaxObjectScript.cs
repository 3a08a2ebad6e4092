using UnityEngine;

/// <summary>
/// A background layer that moves a share of the camera's movement, so far layers seem to lag.
/// </summary>
public class ParallaxObjectScript : MonoBehaviour
{
	public float parallaxFactor;

	public void Move(Vector3 iCameraDisplacement)
	{
		transform.position += iCameraDisplacement * parallaxFactor;
	}
}
