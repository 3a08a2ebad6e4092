/// <summary>
/// Where an objective stands.
/// </summary>
public enum ObjectiveState
{
	HIDDEN,
	ACTIVE,
	COMPLETED,
	COLLECTED,
	SKIPPED
}
