/// <summary>
/// How hard the game is.
/// </summary>
public enum Difficulty
{
	EASY,
	NORMAL,
	HARD
}
