using UnityEngine;

/// <summary>
/// The game's touches on the playfield: reads the first finger from Input, finds what it touches
/// with a ray from the game camera, and hands its start, moves and end to the selected weapon
/// through WeaponManagerHandler.WeaponAction, in world points on the boss's plane. Touches are
/// ignored while a menu covers the playfield.
/// </summary>
public class TouchHandler : MonoBehaviour
{
	public WeaponManagerHandler weaponManagerHandler;
	/// <summary>
	/// The depth of the plane the boss and the weapons move in.
	/// </summary>
	public float playfieldZ;

	private GameObject touchedGO;
	private Vector3 beganPos;
	private bool isTouching;

	void Update()
	{
		if ( Input.touchCount == 0 || Camera.main == null )
			return;
		Touch touch = Input.GetTouch(0);
		if ( touch.phase == TouchPhase.Stationary )
			return;
		if ( touch.phase == TouchPhase.Began )
		{
			if ( HUD.isMainMenuOpen || HUD.isWeaponCustomizationMenuOpen || HUD.isBossCustomizationMenuOpen )
				return;
			isTouching = true;
			beganPos = WorldPoint(touch.position, out touchedGO);
			weaponManagerHandler.WeaponAction(touchedGO, beganPos, beganPos, TouchType.Began);
			return;
		}
		if ( !isTouching )
			return;
		GameObject currentGO;
		Vector3 currentPos = WorldPoint(touch.position, out currentGO);
		if ( touch.phase == TouchPhase.Moved )
			weaponManagerHandler.WeaponAction(currentGO, beganPos, currentPos, TouchType.Moved);
		else
		{
			isTouching = false;
			weaponManagerHandler.WeaponAction(touchedGO, beganPos, currentPos, TouchType.Ended);
		}
	}

	/// <summary>
	/// The point on the playfield under that screen point, and the object the ray meets first there.
	/// </summary>
	private Vector3 WorldPoint(Vector2 iScreenPos, out GameObject oTouchedGO)
	{
		Ray ray = Camera.main.ScreenPointToRay(iScreenPos);
		RaycastHit hit;
		oTouchedGO = Physics.Raycast(ray, out hit) ? hit.collider.gameObject : null;
		Vector3 point = ray.origin;
		point.z = playfieldZ;
		return point;
	}
}
