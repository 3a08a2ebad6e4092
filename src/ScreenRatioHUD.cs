/// <summary>
/// Aspect ratio class that the HUD lays itself out for.
/// </summary>
public enum ScreenRatioHUD
{
	UNKNOWN,
	RATIO_4_3,
	RATIO_3_2,
	RATIO_16_9
}
