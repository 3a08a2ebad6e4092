/// <summary>
/// Narrator messages; the narrator catalog holds one entry for each.
/// </summary>
public enum NarratorMessageID
{
	/// <summary>
	/// Values are implicit and start at zero, so AlertNotEnoughMoney is 0 and inserting a member
	/// shifts the number of every later one; members are listed in ordinal name order.
	/// </summary>
	AlertNotEnoughMoney,
	BossCollectedAnnouncement,
	BossCollectedAnnouncementCont,
	BossInMarketAnnouncement,
	HotPotBossInfo_01,
	IHaveAnIdea,
	IntroMultiplierTutorial_3,
	Intro_AnotherBoss,
	Intro_DeathIsPermanent,
	Intro_GoToMenuAndBuyWorkshop,
	Intro_JoystickAppear,
	Intro_JoystickAppearClickToDie,
	Intro_RelaxAndWaitNow,
	Intro_ReviveMessage,
	Intro_WorkshopIsYourBestWeapon,
	Intro_WorkshopSetUp_03,
	Intro_WorkshopSetUp_04,
	WeaponCollectedAnnouncement,
	WeaponCollected_Boomerang,
	WeaponCollected_Fan,
	WeaponCollected_Laser,
	WeaponCollected_Magnet,
	WeaponCollected_NewsPaper,
	WeaponCollected_Rebel,
	WeaponCollected_Sushi,
	/// <summary>
	/// WeaponInMarketAnnouncement is the last member, so it has the highest value, 25.
	/// </summary>
	WeaponInMarketAnnouncement
}
