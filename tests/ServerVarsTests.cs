using Xunit;

public class ServerVarsTests
{
	[Fact]
	public void SettingsAreReadInTheOrderTheirRulesNeed()
	{
		ServerVars vars = GameStart.NewGame().serverVars;

		vars.LoadFromJSON("{\"AnyWeaponFiringStanceCorrectionSpeedMultiplier\": 1.5, \"ShotgunPelletInaccuracy\": 0.1,"
			+ " \"BossWeaponPartDropChance\": 0.2, \"IAPAmount\": [1, 2], \"AffiliateDiamondAmount\": 7}", false);

		// the stance multiplier is doubled, then scales the shotgun values
		Assert.Equal(3.0f, vars.anyWeaponFiringStanceCorrectionSpeedMultiplier, 5);
		Assert.Equal(0.3f, vars.shotgunPelletInaccuracy, 5);
		// without its own key the maximum drop chance is the drop chance just read
		Assert.Equal(0.2f, vars.bossWeaponPartDropChanceMax, 5);
		// Kiip defaults to on, other keys left out keep their values
		Assert.True(vars.enableKiipForAndroid);
		Assert.Equal(100, vars.maxPlayerLevel);
		Assert.Equal(new int[] { 1, 2 }, vars.IAPAmount);
		Assert.Equal(7, ServerVars.s_affiliateBonus);
	}

	[Fact]
	public void TheGameStartsWithTheDefaultSettingsFile()
	{
		ServerVars vars = GameStart.NewGame().serverVars;
		Assert.Equal(100, vars.boosDefaultHP);
		Assert.Equal(0.25f, vars.bossWeaponPartDropChanceMax, 5);
		Assert.False(vars.enableKiipForAndroid);
		Assert.Equal(new int[] { 5, 10, 15 }, vars.scratchCardCosts);
		Assert.Equal(3.0f, vars.rectileAndHorizontalWeaponFiringStanceCorrectionSpeedMultiplier, 5);
	}
}
