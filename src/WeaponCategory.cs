/// <summary>
/// Side of the weapon menu that a weapon belongs to.
/// </summary>
public enum WeaponCategory
{
	Left,
	Right
}
