using UnityEngine;

/// <summary>
/// Not derived from WeaponCustomizationIconScript, so it has no SwitchSkin.
/// </summary>
public class CactusCustomizationIconScript : MonoBehaviour 
{
	// Cactus Script
	public GameObject cactusArmLeft;
	public GameObject cactusArmRight;
	public GameObject cactusHead;
	public Transform leftArmAnchor;
	public Transform rightArmAnchor;
	public Transform headAnchor;

	/// <summary>
	/// swingTimer and swingingRight below hold the swing state between Update calls.
	/// </summary>
	public float swingAngle;
	public float swingTime;
	protected float swingTimer;
	protected bool swingingRight;
	
	/// <summary>
	/// The arms and the head swing back and forth by swingAngle on their anchors (their parents),
	/// once each swingTime.
	/// </summary>
	private void Update()
	{
		float angle = GHTool.Swing(ref swingTimer, ref swingingRight, swingAngle, swingTime);
		leftArmAnchor.localEulerAngles = new Vector3(0f, 0f, angle);
		rightArmAnchor.localEulerAngles = new Vector3(0f, 0f, -angle);
		headAnchor.localEulerAngles = new Vector3(0f, 0f, angle / 2);
	}
}
