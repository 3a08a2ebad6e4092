/// <summary>
/// Wound images a weapon can leave on the boss.
/// </summary>
public enum WoundID
{
	TennisRacketAScratch,
	TennisRacketBScratch
}
