/// <summary>
/// Parts that unique weapons are assembled from; the part catalog holds one entry for each.
/// </summary>
public enum WeaponPartID
{
	Battery,
	Coil,
	Cable,
	Lens,
	Mirror,
	Crystal
}
