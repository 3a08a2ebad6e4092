/// <summary>
/// Whether a first-person gun stays where it is or moves under the touch.
/// </summary>
public enum FPSWeaponMovementType
{
	Fixed,
	FollowTouch
}
