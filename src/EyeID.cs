/// <summary>
/// Boss eyes; the member's number is the clip number.
/// </summary>
public enum EyeID
{
	Round,
	Narrow
}
