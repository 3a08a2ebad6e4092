/// <summary>
/// Part of a weapon that can be customized.
/// </summary>
public enum CustomizationType
{
	BODY,
	BARREL,
	MUZZLE,
	SIGHT,
	COLOR
}
