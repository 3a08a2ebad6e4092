using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WeaponShopTests
{
	const string PAGE = "HUD/MainMenu/WeaponsPage/";

	/// <summary>
	/// A finger on the EZ GUI button at that path, then the time a tile stays off after a press.
	/// </summary>
	static void Tap(string iPath)
	{
		GameObject target = GameObject.Find(iPath);
		Assert.True(target != null, "nothing shown at " + iPath);
		Assert.True(target.GetComponent<UIButton>().Press(), "the button at " + iPath + " took no press");
		Engine.Frame();
		Engine.Step(2 * GHConst.CLICK_DURATION);
	}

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
		WeaponInfo boomerang = Weapon(WeaponID.Boomerang);
		Assert.Equal("Boomerang", GameStart.TextAt(PAGE + "Boomerang/Name"));
		Assert.Equal(boomerang.costCoin.ToString(), GameStart.TextAt(PAGE + "Boomerang/CostLabel"));
		Assert.Equal(serverVars.initialBoostRate, GameStart.player.coinEarnRate);

		// too few coins buy nothing
		Tap(PAGE + "Boomerang");
		Assert.False(boomerang.isUnlocked);

		List<WeaponLevel> levels = new List<WeaponLevel>();
		boomerang.updatedWeaponLevelDelegate += level => levels.Add(level);
		GameStart.player.AddCoins(boomerang.costCoin + 2 * boomerang.costUpgrade, IncomeType.IAP);
		Tap(PAGE + "Boomerang");
		Assert.Equal(WeaponLevel.Small, boomerang.weaponLevel);
		Assert.Equal(WeaponID.Boomerang, GameStart.player.playerInfo.lastSelectedWeapon);
		Assert.Equal(boomerang.costUpgrade.ToString(), GameStart.TextAt(PAGE + "Boomerang/CostLabel"));
		Assert.Equal("icon_level_1", GameObject.Find(PAGE + "Boomerang/LevelIcon").GetComponent<tk2dSprite>().spriteName);

		Tap(PAGE + "Boomerang");
		Tap(PAGE + "Boomerang");
		Assert.Equal(new[] { WeaponLevel.Small, WeaponLevel.Medium, WeaponLevel.Large }, levels);
		Assert.Equal("MAX", GameStart.TextAt(PAGE + "Boomerang/CostLabel"));
		Assert.Equal(0, GameStart.player.playerInfo.coins);

		// a weapon unlocked away from the menu shows NEW until it is pressed
		WeaponInfo fan = Weapon(WeaponID.Fan);
		fan.UnlockWeapon();
		Assert.NotNull(GameObject.Find(PAGE + "Fan/NewIcon"));
		Tap(PAGE + "Fan");
		Engine.Frame();
		Assert.Null(GameObject.Find(PAGE + "Fan/NewIcon"));
		Assert.Equal(WeaponID.Fan, GameStart.player.playerInfo.lastSelectedWeapon);

		// three weapons unlocked end the starting boost
		GameStart.player.UpdateCoinsRate();
		Assert.Equal(GHConst.INITIAL_COIN_RATE, GameStart.player.coinEarnRate);
	}
}
