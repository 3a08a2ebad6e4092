/// <summary>
/// Weapon customization values for one part.
/// </summary>
public enum WeaponBarrelID
{
	Default
}
