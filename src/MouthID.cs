/// <summary>
/// Boss mouths; the member's number is the clip number.
/// </summary>
public enum MouthID
{
	Smile,
	Frown
}
