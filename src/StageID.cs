/// <summary>
/// Stages the boss can be fought on.
/// </summary>
public enum StageID
{
	NONE,
	LEVEL_1,
	AQUARIUM,
	RUSSIA,
	TIBET,
	SECRET
}
