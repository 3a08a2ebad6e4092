/// <summary>
/// The moment of a touch on the playfield that a weapon manager is told of.
/// </summary>
public enum TouchType
{
	Began,
	Moved,
	Ended
}
