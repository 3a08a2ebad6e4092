/// <summary>
/// Weapon skins; the skin catalog holds one entry for each.
/// </summary>
public enum SkinID
{
	None,
	Red,
	Blue,
	Stripes,
	Gold,
	Rainbow
}
