/// <summary>
/// Boss bodies; the boss customization catalog holds one entry for each.
/// </summary>
public enum BossBaseID
{
	Standard,
	Heavy
}
