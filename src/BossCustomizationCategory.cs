/// <summary>
/// Slot of a boss customization.
/// </summary>
public enum BossCustomizationCategory
{
	VOICE,
	BASE,
	CLOTHING,
	SHOE,
	HAT,
	BEARD,
	EYE,
	HAIR,
	MOUTH,
	NOSE,
	GLASSES
}
