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
	
	private void Update()
	{
	
	}
}
