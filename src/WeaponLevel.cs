/// <summary>
/// Upgrade level of a weapon.
/// </summary>
public enum WeaponLevel
{
	Small = 0,
	Medium = 1,
	Large = 2
}
