/// <summary>
/// Weapon customization values for one part.
/// </summary>
public enum WeaponMuzzleID
{
	Default
}
