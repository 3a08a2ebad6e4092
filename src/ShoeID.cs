/// <summary>
/// Boss shoes; the boss customization catalog holds one entry for each.
/// </summary>
public enum ShoeID
{
	Loafers,
	Sneakers
}
