/// <summary>
/// Where coins, diamonds or hearts came from.
/// </summary>
public enum IncomeType
{
	STAGE_DROP_PICKED_UP,
	SCRATCH_CARD,
	BOSS_KILL,
	IAP,
	ADS,
	OBJECTIVE,
	INSTANT_BATTLE,
	LEVEL_UP,
	WEAPON_PART_SOLD
}
