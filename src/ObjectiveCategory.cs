/// <summary>
/// What kind of progress an objective counts.
/// </summary>
public enum ObjectiveCategory
{
	BOSS_KILL,
	WEAPON_CUSTOMIZATION,
	MONEY,
	BOSS_WAKE_UP,
	WEAPON_UPGRADE,
	OTHER
}
