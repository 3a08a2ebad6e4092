/// <summary>
/// Kinds of prize.
/// </summary>
public enum RewardID
{
	NONE,
	COINS,
	DIAMONDS,
	HEARTS,
	XP,
	WEAPON,
	PLAYER_MODEL_CRATE_GRAND_PRIZE
}
