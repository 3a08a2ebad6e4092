/// <summary>
/// Purchase state of a stage.
/// </summary>
public enum StageState
{
	LOCKED,
	UNDER_CONSTRUCTION,
	UNLOCKED
}
