/// <summary>
/// Kind of device the game runs on, classified from the screen at start.
/// </summary>
public enum DeviceType
{
	UNKNOWN,
	IPHONE,
	IPHONE_HD,
	IPAD,
	IPAD_HD
}
