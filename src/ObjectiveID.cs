/// <summary>
/// Objectives; the objective catalog holds one entry for each.
/// </summary>
public enum ObjectiveID
{
}
