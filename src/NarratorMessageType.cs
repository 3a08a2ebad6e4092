/// <summary>
/// Kind of narrator message.
/// </summary>
public enum NarratorMessageType
{
	NORMAL,
	TUTORIAL,
	ANNOUNCEMENT
}
