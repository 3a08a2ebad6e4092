/// <summary>
/// Objectives; the objective catalog holds one entry for each. NONE marks an empty slot.
/// </summary>
public enum ObjectiveID
{
	NONE,
	KILL_BOSSES,
	EARN_COINS,
	UPGRADE_WEAPONS,
	REACH_LEVEL,
	REACH_MULTIPLIER,
	KILL_WITH_Dynamite,
	CROWN_KILLS,
	CUSTOMIZE_WEAPON,
	WAKE_UP_BOSS,
	CUSTOMIZE_BOSS,
	SCRATCH_CARDS
}
