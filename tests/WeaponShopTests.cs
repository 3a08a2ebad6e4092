/*
 * Tests the weapons page, the skin menu, unique weapon assembly, the part inventory, part drop
 * chances and saved weapon state by pressing HUD objects by path and reading models from
 * GameModel. Tap presses an EZ GUI UIButton and waits out the tile's click time, while other
 * presses go through GameStart.Press. After each Restart the tests fetch the models again instead
 * of keeping earlier references.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WeaponShopTests
{
	const string PAGE = "HUD/MainMenu/WeaponsPage/";

	/// <summary>
	/// A finger on the EZ GUI button at that path, then the time a tile stays off after a press.
	/// </summary>
	internal static void Tap(string iPath)
	{
		GameObject target = GameObject.Find(iPath);
		// A missing object fails here with its path in the message, instead of as a null reference
		// on the next line.
		Assert.True(target != null, "nothing shown at " + iPath);
		// A false result from Press fails the test and names the path.
		Assert.True(target.GetComponent<UIButton>().Press(), "the button at " + iPath + " took no press");
		Engine.Frame();
		// Waiting twice CLICK_DURATION makes the tile pressable again, so two Tap calls in a row
		// each register.
		Engine.Step(2 * GHConst.CLICK_DURATION);
	}

	/// <summary>
	/// Reads the weapon from the current GameModel on every call, so the result stays correct after
	/// a Restart.
	/// </summary>
	static WeaponInfo Weapon(WeaponID iWeaponID)
	{
		return GameModel.instance.weaponModel.allWeaponInfo[iWeaponID];
	}

	[Fact]
	public void WeaponTilesBuySelectAndUpgradeForCoinsAndRaiseTheCoinRate()
	{
		GameStart.NewGame();
		ServerVars serverVars = GameModel.instance.serverVars;
		GameStart.Press("HUD/OpenMenuButton");
		WeaponInfo broomstick = Weapon(WeaponID.BroomstickBluestick);
		Assert.Equal("Broomstick Bluestick", GameStart.TextAt(PAGE + "BroomstickBluestick/Name"));
		Assert.Equal(broomstick.costCoin.ToString(), GameStart.TextAt(PAGE + "BroomstickBluestick/CostLabel"));
		// A new game starts at the server's initial boost rate, which the end of this test shows
		// ending.
		Assert.Equal(serverVars.initialBoostRate, GameStart.player.coinEarnRate);

		// too few coins buy nothing
		Tap(PAGE + "BroomstickBluestick");
		Assert.False(broomstick.isUnlocked);

		List<WeaponLevel> levels = new List<WeaponLevel>();
		// The delegate records each level change, so the sequence Small, Medium, Large shows one
		// step per tap.
		broomstick.updatedWeaponLevelDelegate += level => levels.Add(level);
		// The coins cover the purchase plus two upgrades, so after the three taps the balance is
		// exactly 0.
		GameStart.player.AddCoins(broomstick.costCoin + 2 * broomstick.costUpgrade, IncomeType.IAP);
		Tap(PAGE + "BroomstickBluestick");
		Assert.Equal(WeaponLevel.Small, broomstick.weaponLevel);
		Assert.Equal(WeaponID.BroomstickBluestick, GameStart.player.playerInfo.lastSelectedWeapon);
		// After the purchase the cost label shows the upgrade price and the level icon shows level
		// 1.
		Assert.Equal(broomstick.costUpgrade.ToString(), GameStart.TextAt(PAGE + "BroomstickBluestick/CostLabel"));
		Assert.Equal("icon_level_1", GameObject.Find(PAGE + "BroomstickBluestick/LevelIcon").GetComponent<tk2dSprite>().spriteName);

		Tap(PAGE + "BroomstickBluestick");
		Tap(PAGE + "BroomstickBluestick");
		Assert.Equal(new[] { WeaponLevel.Small, WeaponLevel.Medium, WeaponLevel.Large }, levels);
		// At Large the label reads MAX, since no upgrade is left to sell.
		Assert.Equal("MAX", GameStart.TextAt(PAGE + "BroomstickBluestick/CostLabel"));
		Assert.Equal(0, GameStart.player.playerInfo.coins);

		// a weapon unlocked away from the menu shows NEW until it is pressed
		WeaponInfo projectile = Weapon(WeaponID.Projectile);
		projectile.UnlockWeapon();
		Assert.NotNull(GameObject.Find(PAGE + "Projectile/NewIcon"));
		Tap(PAGE + "Projectile");
		// The NEW icon is checked only after one more frame has run.
		Engine.Frame();
		Assert.Null(GameObject.Find(PAGE + "Projectile/NewIcon"));
		Assert.Equal(WeaponID.Projectile, GameStart.player.playerInfo.lastSelectedWeapon);

		// three weapons unlocked end the starting boost
		GameStart.player.UpdateCoinsRate();
		Assert.Equal(GHConst.INITIAL_COIN_RATE, GameStart.player.coinEarnRate);
	}

	[Fact]
	public void TheSkinMenuPreviewsAppliesForCoinsAndUnlocksSkinsByLevel()
	{
		GameStart.NewGame();
		const string MENU = "HUD/WeaponCustomizationMenu/";
		WeaponInfo crab = Weapon(WeaponID.Crab);
		GameStart.player.AddCoins(50, IncomeType.IAP);
		GameStart.Press("HUD/OpenMenuButton");
		// the crab has nothing in play and is not sold: the skin menu is shown for it as a weapon kept from before
		crab.UnlockWeapon();
		GameStart.player.playerInfo.lastSelectedWeapon = WeaponID.Crab;
		GameStart.Press("HUD/MainMenu/EditWeaponButton");
		Engine.Frame();
		string icon = MENU + "WeaponIconPlace/WeaponIcon/";
		// Crab1 is shown, and the Apply button is absent until a skin is picked.
		Assert.True(GameObject.Find(icon + "Crab1").activeInHierarchy);
		Assert.Null(GameObject.Find(MENU + "ApplyButton"));

		// a pick is previewed on the icon; Apply pays for it and paints the weapon
		List<SkinID> painted = new List<SkinID>();
		// Picking a skin does not fire this delegate, since a pick followed by one Apply leaves a
		// single entry.
		crab.updatedWeaponSkinDelegate += (weapon, skin) => painted.Add(skin);
		Tap(MENU + "BasicList/Red");
		Assert.True(GameObject.Find(icon + "Crab1Custom").activeInHierarchy);
		Assert.Null(GameObject.Find(icon + "Crab1"));
		// Red costs 50, the exact coins granted, so Apply leaves 0.
		Assert.Equal("50", GameStart.TextAt(MENU + "ApplyButton/CoinText"));
		GameStart.Press(MENU + "ApplyButton");
		Assert.Equal(new[] { SkinID.Red }, painted);
		Assert.Equal(SkinID.Red, crab.skinID);
		Assert.Equal(0, GameStart.player.playerInfo.coins);

		// a free skin says so and costs nothing
		Tap(MENU + "BasicList/Blue");
		Assert.NotNull(GameStart.TextAt(MENU + "ApplyButton/FreeText"));
		GameStart.Press(MENU + "ApplyButton");
		Assert.Equal(SkinID.Blue, crab.skinID);

		// a locked skin tells its level and unlocks when the player gets there
		GameStart.Press(MENU + "PatternTab");
		Tap(MENU + "PatternList/Stripes");
		// Picking the locked Stripes opens the locked panel and leaves Blue applied.
		Assert.NotNull(GameObject.Find("LockedCustomizationPanel(Clone)"));
		Assert.Equal(SkinID.Blue, crab.skinID);
		List<SkinID> unlocked = new List<SkinID>();
		GameModel.instance.skinModel.skinUnlockedDelegate += skin => unlocked.Add(skin);
		GameStart.player.playerInfo.LevelUp();
		// One level-up unlocks Stripes alone; its lock icon goes, and the Pattern tab's NEW icon
		// shows.
		Assert.Equal(new[] { SkinID.Stripes }, unlocked);
		Assert.Null(GameObject.Find(MENU + "PatternList/Stripes/LockedIcon"));
		Assert.True(GameObject.Find(MENU + "PatternTab/NewIcon").activeSelf);
	}

	[Fact]
	public void EachWeaponIconPlaysItsIdleAnimationWhileShown()
	{
		GameStart.NewGame();
		// Each of these icons is opened in the customization menu and compared with its resource
		// prefab after 0.7 seconds.
		WeaponID[] animated = { WeaponID.Blowfish, WeaponID.Cactus, WeaponID.Coffee, WeaponID.Crab, WeaponID.ElectricGrenade,
			WeaponID.FlyingBird, WeaponID.Meteor, WeaponID.SqueakyHammer, WeaponID.TennisRacketA, WeaponID.VirusRegular };
		GameStart.Press("HUD/OpenMenuButton");
		foreach (WeaponID weaponID in animated)
		{
			GameStart.player.playerInfo.lastSelectedWeapon = weaponID;
			GameStart.Press("HUD/MainMenu/EditWeaponButton");
			Engine.Frame();
			// 0.7 seconds of play must move the icon off its rest pose.
			Engine.Step(0.7f);
			GameObject icon = GameObject.Find("HUD/WeaponCustomizationMenu/WeaponIconPlace/WeaponIcon");
			// The prefab loaded from RES_WEAPONS + id + "Icon" gives the pose with no animation
			// run.
			GameObject rest = (GameObject)Resources.Load(GHConst.RES_WEAPONS + weaponID + "Icon");
			// The two pose strings must differ in some position, angle, sprite or playing effect.
			Assert.True(Pose(rest) != Pose(icon), weaponID + " stands still");
			GameStart.Press("HUD/WeaponCustomizationMenu/CloseButton");
		}

		// a Flash-made icon loops its animation
		GameStart.player.playerInfo.lastSelectedWeapon = WeaponID.Tesla;
		GameStart.Press("HUD/MainMenu/EditWeaponButton");
		Engine.Frame();
		// Tesla's icon has a Movie child with an LWFSprite, so it is checked for looping instead
		// of by pose.
		Assert.True(GameObject.Find("HUD/WeaponCustomizationMenu/WeaponIconPlace/WeaponIcon/Movie").GetComponent<LWFSprite>().isLooping);
	}


	[Fact]
	public void AUniqueWeaponIsAssembledFromItsPartsOnATimerThatSurvivesARestart()
	{
		GameStart.NewGame();
		const string PANEL = "HUD/MainMenu/UniqueWeaponPanel/";
		WeaponModel weaponModel = GameModel.instance.weaponModel;
		GameStart.Press("HUD/OpenMenuButton");
		Tap(PAGE + "Tesla");
		Assert.Equal("Tesla", GameStart.TextAt(PANEL + "WeaponName"));
		// Part1 needs 2 and 0 are owned, and the Assemble button takes no press while parts are
		// missing.
		Assert.Equal("2", GameStart.TextAt(PANEL + "Requirement/Part1/Need"));
		Assert.Equal("0", GameStart.TextAt(PANEL + "Requirement/Part1/Own"));
		Assert.False(GameObject.Find(PANEL + "Requirement/AssembleButton").GetComponent<tk2dButton>().Press());

		// Adds a battery, two coils and a cable; the coil count is 0 after assembling, so starting
		// the assembly consumes the parts.
		weaponModel.IncrementWeaponPart(WeaponPartID.Battery);
		weaponModel.IncrementWeaponPart(WeaponPartID.Coil);
		weaponModel.IncrementWeaponPart(WeaponPartID.Coil);
		weaponModel.IncrementWeaponPart(WeaponPartID.Cable);
		Assert.Equal("2", GameStart.TextAt(PANEL + "Requirement/Part1/Own"));
		GameStart.Press(PANEL + "Requirement/AssembleButton");
		Assert.Equal(0, weaponModel.allWeaponPartInfo[WeaponPartID.Coil].count);
		WeaponInfo tesla = Weapon(WeaponID.Tesla);
		// Once the start is a minute back, the timers read 00:59:00, so the whole assembly takes
		// an hour.
		tesla.assembleStartTime = tesla.assembleStartTime.AddSeconds(-60); // a minute passes
		Engine.Step(1.5f);
		Assert.Equal("00:59:00", GameStart.TextAt(PANEL + "Assembling/Timer"));
		Assert.Equal("00:59:00", GameStart.TextAt(PAGE + "Tesla/AssembleTimer"));
		// speeding up pays the time left at the server's ratio
		Assert.Equal("59", GameStart.TextAt(PANEL + "Assembling/SpeedUpButton/Price"));
		Assert.True(GameObject.Find(PANEL + "Assembling/Bar").GetComponent<tk2dSprite>().scale.x > 0);

		// the assembly goes on after a restart, and at zero the weapon is unlocked
		GameStart.Restart();
		// After the restart the models are fetched again, and the assembly state comes back from
		// the save.
		weaponModel = GameModel.instance.weaponModel;
		tesla = Weapon(WeaponID.Tesla);
		Assert.True(tesla.isAssembling);
		Assert.False(tesla.isUnlocked);
		List<WeaponID> done = new List<WeaponID>();
		weaponModel.doneAssemblingDelegate += info => done.Add(info.weaponID);
		// Moving the start back by the whole assembleTime ends the timer, and the next update
		// reports Tesla as done and unlocks it.
		tesla.assembleStartTime = tesla.assembleStartTime.AddSeconds(-tesla.assembleTime);
		Engine.Step(1.5f);
		Assert.Equal(new[] { WeaponID.Tesla }, done);
		Assert.True(tesla.isUnlocked);

		// get it now pays the whole time at the server's ratio and the missing parts, once connected
		// (on a new game's Tesla: the laser has nothing in play and is not sold)
		GameStart.NewGame();
		weaponModel = GameModel.instance.weaponModel;
		GameStart.Press("HUD/OpenMenuButton");
		Tap(PAGE + "Tesla");
		ServerVars serverVars = GameModel.instance.serverVars;
		WeaponInfo laser = Weapon(WeaponID.Tesla);
		// The get-it-now price is the whole assembleTime divided by the speed-up ratio, times the
		// get-now factor, plus each slot's part count times that part's diamond price.
		float cost = laser.assembleTime / serverVars.speedUpCostDiamondRatio * serverVars.getUniqueWeaponNowSpeedUpCostRatio;
		for (int i = 0; i < GHConst.WEAPON_PARTS_PER_WEAPON; i++)
			cost += laser.GetWeaponPartCount(i) * weaponModel.allWeaponPartInfo[laser.GetWeaponPart(i)].costDiamond;
		Assert.Equal(cost.ToString(), GameStart.TextAt(PANEL + "Requirement/GetItNowButton/Price"));
		// Exactly the price in diamonds is granted, so a successful purchase leaves 0.
		GameStart.player.AddDiamonds(cost, IncomeType.IAP);
		// away from the server, get it now only tells so
		GameModel.instance.isConnectedToGHServer = false;
		GameStart.Press(PANEL + "Requirement/GetItNowButton");
		Assert.NotNull(GameObject.Find("AlertPanel(Clone)"));
		Assert.False(laser.isUnlocked);
		GameModel.instance.isConnectedToGHServer = true;
		GameStart.Press(PANEL + "Requirement/GetItNowButton");
		Assert.True(laser.isUnlocked);
		Assert.Equal(0, GameStart.player.playerInfo.diamonds);
		// Once the weapon is unlocked, the unique weapon panel closes.
		Assert.Null(GameObject.Find("HUD/MainMenu/UniqueWeaponPanel"));
	}


	[Fact]
	public void TheInventoryBuysAndSellsPartsAndEveryCountFollows()
	{
		GameStart.NewGame();
		const string INVENTORY = "InventoryPanel(Clone)/";
		WeaponModel weaponModel = GameModel.instance.weaponModel;
		GameStart.Press("HUD/OpenMenuButton");
		Tap(PAGE + "Tesla");
		GameStart.Press("HUD/MainMenu/UniqueWeaponPanel/Requirement/Part0");
		Engine.Frame();
		WeaponPartInfo battery = weaponModel.allWeaponPartInfo[WeaponPartID.Battery];
		Assert.Equal("Battery", GameStart.TextAt(INVENTORY + "Bottom/Name"));
		Assert.Equal(battery.costDiamond.ToString(), GameStart.TextAt(INVENTORY + "Bottom/BuyButton/Price"));
		// The sell button takes no press while no battery is owned.
		Assert.False(GameObject.Find(INVENTORY + "Bottom/SellButton").GetComponent<tk2dButton>().Press());

		// too few diamonds buy nothing, and the funding panel offers the diamonds missing
		GameStart.Press(INVENTORY + "Bottom/BuyButton");
		Assert.Equal(0, battery.count);
		// With 0 diamonds the funding panel reports the full battery price as missing.
		Assert.Equal("You need " + battery.costDiamond + " more diamonds", GameStart.TextAt("FundingPanel(Clone)/Description"));
		// The funding panel is closed through its UIButton directly, followed by one frame.
		GameObject.Find("FundingPanel(Clone)/CloseButton").GetComponent<UIButton>().Press();
		Engine.Frame();
		GameStart.player.AddDiamonds(battery.costDiamond, IncomeType.IAP);
		GameStart.Press(INVENTORY + "Bottom/BuyButton");
		Assert.Equal(1, battery.count);
		Assert.Equal(0, GameStart.player.playerInfo.diamonds);
		// One purchase sets the slot count, the bottom own count and the requirement's own count
		// to 1.
		Assert.Equal("1", GameStart.TextAt(INVENTORY + "Battery/Count"));
		Assert.Equal("1", GameStart.TextAt(INVENTORY + "Bottom/OwnCount"));
		Assert.Equal("1", GameStart.TextAt("HUD/MainMenu/UniqueWeaponPanel/Requirement/Part0/Own"));

		GameStart.Press(INVENTORY + "Bottom/SellButton");
		Assert.Equal(0, battery.count);
		// Coins start at 0 in a new game, so the balance after selling equals the sell price.
		Assert.Equal(battery.sellPrice, GameStart.player.playerInfo.coins);
		Assert.False(GameObject.Find(INVENTORY + "Bottom/SellButton").GetComponent<tk2dButton>().Press());

		// Pressing another slot shows that part's name at the bottom.
		GameStart.Press(INVENTORY + "Coil");
		Assert.Equal("Coil", GameStart.TextAt(INVENTORY + "Bottom/Name"));
		GameStart.Press(INVENTORY + "CloseButton");
		Assert.Null(GameObject.Find("InventoryPanel(Clone)"));
	}

	[Fact]
	public void TheBossPartDropChanceIsSpreadByThePartsStillNeeded()
	{
		GameStart.NewGame();
		WeaponModel weaponModel = GameModel.instance.weaponModel;
		ServerVars serverVars = GameModel.instance.serverVars;
		Dictionary<WeaponPartID, WeaponPartInfo> parts = weaponModel.allWeaponPartInfo;
		// Tesla lacks a battery, two coils and a cable (the laser has nothing in play)
		Assert.Equal(serverVars.bossWeaponPartDropChance * 2 / 4, parts[WeaponPartID.Coil].dropChance, 5);
		Assert.Equal(serverVars.bossWeaponPartDropChance / 4, parts[WeaponPartID.Battery].dropChance, 5);

		weaponModel.IncrementWeaponPart(WeaponPartID.Coil);
		weaponModel.IncrementWeaponPart(WeaponPartID.Coil);
		weaponModel.IncrementWeaponPart(WeaponPartID.Coil);
		// The half second lets the chances be recomputed; with a third coil beyond the two needed,
		// the coil gets 0, and the battery, one of two parts still needed, gets half.
		Engine.Step(0.5f);
		Assert.Equal(0, parts[WeaponPartID.Coil].dropChance);
		Assert.Equal(serverVars.bossWeaponPartDropChance / 2, parts[WeaponPartID.Battery].dropChance, 5);

		// no part gets more than the server's maximum
		serverVars.LoadFromJSON("{\"BossWeaponPartDropChance\": 1.0, \"BossWeaponPartDropChanceMax\": 0.25}", false);
		// With a chance of 1.0 and a maximum of 0.25, only the cable is still needed after the
		// battery, so its full share of 1.0 is held at 0.25.
		weaponModel.IncrementWeaponPart(WeaponPartID.Battery);
		Engine.Step(0.5f);
		Assert.Equal(0.25f, parts[WeaponPartID.Cable].dropChance, 5);
	}

	[Fact]
	public void WeaponLevelsSkinsPartsAndUnlocksComeBackAfterARestart()
	{
		GameStart.NewGame();
		WeaponModel weaponModel = GameModel.instance.weaponModel;
		// The Fan is unlocked, upgraded to Medium, given Gold and cleared of NEW; the Magnet is
		// only unlocked; and two mirrors are added.
		Weapon(WeaponID.Fan).UnlockWeapon();
		Weapon(WeaponID.Fan).UpgradeWeapon();
		Weapon(WeaponID.Fan).SetSkinID(SkinID.Gold);
		Weapon(WeaponID.Fan).ClearNewWeaponStatus();
		Weapon(WeaponID.Magnet).UnlockWeapon();
		weaponModel.IncrementWeaponPart(WeaponPartID.Mirror);
		weaponModel.IncrementWeaponPart(WeaponPartID.Mirror);

		GameStart.Restart();
		weaponModel = GameModel.instance.weaponModel;
		Assert.Equal(WeaponLevel.Medium, Weapon(WeaponID.Fan).weaponLevel);
		Assert.Equal(SkinID.Gold, Weapon(WeaponID.Fan).skinID);
		Assert.False(Weapon(WeaponID.Fan).isWeaponNew);
		// The Magnet keeps its NEW status and Small level after the restart, while the Boomerang
		// stays locked.
		Assert.True(Weapon(WeaponID.Magnet).isWeaponNew);
		Assert.Equal(WeaponLevel.Small, Weapon(WeaponID.Magnet).weaponLevel);
		Assert.False(Weapon(WeaponID.Boomerang).isUnlocked);
		Assert.Equal(2, weaponModel.allWeaponPartInfo[WeaponPartID.Mirror].count);
	}

	/// <summary>
	/// Where each part of the icon is, how it turns, what it shows and what plays.
	/// </summary>
	static string Pose(GameObject iIcon)
	{
		// One entry per transform, inactive ones included, with the root's name left empty: the
		// name, x and y to 3 places, the z angle to 1 place, the sprite name and whether an effect
		// plays, each entry ended by ';'.
		string pose = "";
		foreach (Transform part in iIcon.GetComponentsInChildren<Transform>(true))
		{
			tk2dSprite sprite = part.GetComponent<tk2dSprite>();
			ParticleSystem effect = part.GetComponent<ParticleSystem>();
			Vector3 position = part.localPosition, angles = part.localEulerAngles;
			pose += string.Format("{0} {1:F3} {2:F3} {3:F1} {4} {5};", part == iIcon.transform ? "" : part.name, position.x, position.y, angles.z,
				sprite != null ? sprite.spriteName : "", effect != null && effect.isPlaying);
		}
		return pose;
	}
}
