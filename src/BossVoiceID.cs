/// <summary>
/// Boss voices; the boss customization catalog holds one entry for each.
/// </summary>
public enum BossVoiceID
{
	Deep,
	High,
	Gruff
}
