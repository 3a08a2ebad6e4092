/// <summary>
/// Aspect ratio class of the screen.
/// </summary>
public enum ScreenRatio
{
	UNKNOWN,
	RATIO_4_3,
	RATIO_3_2,
	RATIO_16_9
}
