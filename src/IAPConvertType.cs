/// <summary>
/// What a player was buying when a purchase was offered.
/// </summary>
public enum IAPConvertType
{
	NONE,
	HEART,
	WEAPON,
	WEAPON_PART,
	SPEED_UP,
	STAGE,
	BOSS,
	SCRATCH_CARD,
	LEVEL_UP
}
