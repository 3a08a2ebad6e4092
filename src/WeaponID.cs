/// <summary>
/// Every weapon of the game; the weapon catalog holds one entry for each.
/// </summary>
public enum WeaponID
{
	Boomerang,
	BroomstickBluestick,
	BroomstickGreenstick,
	BroomstickRedstick,
	Fan,
	Laser,
	Magnet,
	NewsPaper,
	Projectile,
	Rebel,
	ShampooRoyale,
	ShampooStandard,
	ShampooStrawberry,
	Sushi,
	TakoyakiA,
	TakoyakiB,
	TakoyakiC,
	TennisRacketA,
	Tesla,
	Tnt,
	Toothbrush_A,
	Toothbrush_B,
	Toothbrush_C,
	Toothpick,
	ToothpickRed,
	ToothpickUmbrella,
	VirusRegular
}
