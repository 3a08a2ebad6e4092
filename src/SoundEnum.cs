/// <summary>
/// Sounds that SoundManager loads once and plays by name.
/// </summary>
public enum SoundEnum
{
	StageHit,
	SuperReward,
	WeaponGrabbed,
	ArrowHitWall,
	ButtonClick,
	CancelBlankRegion,
	ZombieSurprise,
	BossInMarket
}
