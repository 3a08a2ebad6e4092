// Stand-in for UnityEngine.Camera: holds its settings and maps screen, viewport and world points
// orthographically from its transform (position, rotation), orthographicSize and the Screen size.
using System.Linq;

namespace UnityEngine;

/// <summary>
/// Keeps camera settings and maps points as an orthographic camera filling the screen, even when
/// orthographic is false or rect is set.
/// </summary>
public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

public class Camera : Behaviour
{
	public bool orthographic = true;
	public float orthographicSize = 5f, fieldOfView = 60f, depth, nearClipPlane = 0.3f, farClipPlane = 1000f;
	public int cullingMask = -1;
	public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
	public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
	public Rect rect = new Rect(0, 0, 1, 1);

	public static Camera main
	{
		get
		{
			var all = Object.FindObjectsOfType<Camera>().Where(c => c.enabled).ToList();
			// Falls back to any enabled camera, where Unity gives null when none is tagged
			// MainCamera.
			return all.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? all.FirstOrDefault();
		}
	}
	public static Camera[] allCameras => Object.FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray();

	public float aspect => Screen.height == 0 ? 1f : (float)Screen.width / Screen.height;
	public int pixelWidth => Screen.width;
	public int pixelHeight => Screen.height;

	public Vector3 ViewportToWorldPoint(Vector3 v) =>
		transform.position + transform.rotation * new Vector3((v.x * 2 - 1) * orthographicSize * aspect, (v.y * 2 - 1) * orthographicSize, v.z);
	public Vector3 WorldToViewportPoint(Vector3 p)
	{
		var l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
		return new Vector3((l.x / (orthographicSize * aspect) + 1) / 2, (l.y / orthographicSize + 1) / 2, l.z);
	}
	public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));
	public Vector3 WorldToScreenPoint(Vector3 p) => ViewportToScreenPoint(WorldToViewportPoint(p));
	public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
	public Vector3 ViewportToScreenPoint(Vector3 v) => new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
	public Ray ScreenPointToRay(Vector3 s) => new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), transform.forward);
	public Ray ViewportPointToRay(Vector3 v) => new Ray(ViewportToWorldPoint(new Vector3(v.x, v.y, 0)), transform.forward);
}
