/*
 * Checks player progression through the shared GameStart.player: XP that levels the player up
 * along the rank table and pays diamonds, the two limits on levelling, buying a level with
 * diamonds, and boss kills raising the coin multiplier. Each test starts from GameStart.NewGame
 * and reads PlayerInfo right after the calls, so the assertions see the state those calls just
 * left.
 */
using System.Collections.Generic;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Records one call of PlayerInfo.updateXPDelegate, with its four arguments kept in the order
	/// they arrive.
	/// </summary>
	private class XPEvent
	{
		public float xp; public string oldRank; public bool leveledUp, newRank;
	}

	private static List<XPEvent> ListenToXP()
	{
		List<XPEvent> events = new List<XPEvent>();
		// The handler goes onto a static delegate, so it records every XP update raised after this
		// call; the returned list fills up as the game raises updates, not at the moment it is
		// returned.
		PlayerInfo.updateXPDelegate += (xp, oldRank, leveledUp, newRank) =>
			events.Add(new XPEvent { xp = xp, oldRank = oldRank, leveledUp = leveledUp, newRank = newRank });
		return events;
	}

	[Fact]
	public void XPLevelsThePlayerUpByTheRankTableAndPaysTheRewards()
	{
		GameStart.NewGame();
		PlayerInfo player = GameStart.player.playerInfo;
		List<XPEvent> events = ListenToXP();

		// 100 XP for level 2, then 200 for level 3, where the rank changes from Intern to Clerk
		GameStart.player.AddXP(350);

		Assert.Equal(3, player.level);
		// 350 − 100 − 200 leaves 50 XP toward level 4.
		Assert.Equal(50, player.xp);
		Assert.Equal("Clerk", player.rankInfo.GetRankTitle());
		// level 2 pays 1, level 3 pays 2 and the rank-up reward 5
		Assert.Equal(1 + 2 + 5, player.diamonds);
		// Three updates arrive: one for each level gained, then a final one without a level-up
		// that reports the 50 XP left over.
		Assert.Equal(3, events.Count);
		Assert.True(events[0].leveledUp && !events[0].newRank && events[0].oldRank == "Intern");
		Assert.True(events[1].leveledUp && events[1].newRank && events[1].oldRank == "Intern");
		Assert.False(events[2].leveledUp);
		Assert.Equal(50, events[2].xp);
	}

	[Fact]
	public void LevellingStopsAtTheServersLevelCapAndAtTheEndOfTheRankTable()
	{
		GameModel game = GameStart.NewGame();
		PlayerInfo player = GameStart.player.playerInfo;

		game.serverVars.LoadFromJSON("{\"GameMaxPlayerLevel\": 2}", false);
		// With the cap at 2, only the first 100 XP is spent on a level, so 1000 leaves 900.
		GameStart.player.AddXP(1000);
		Assert.Equal(2, player.level);
		Assert.Equal(900, player.xp);

		game.serverVars.LoadFromJSON("{\"GameMaxPlayerLevel\": 100}", false);
		GameStart.player.AddXP(100000);
		// Even under a cap of 100 the level stops at 20, the last entry of the rank table.
		Assert.Equal(20, player.level);
	}

	[Fact]
	public void BuyingALevelCostsTheRanksDiamondsAndNeedsEnoughOfThem()
	{
		GameStart.NewGame();
		PlayerInfo player = GameStart.player.playerInfo;
		GameStart.player.AddDiamonds(6, IncomeType.IAP);

		// level 1 costs 5 diamonds, and reaching level 2 pays 1 back
		GameStart.player.BuyLevelUp();
		Assert.Equal(2, player.level);
		// 6 − 5 + 1 = 2; the second buy changes nothing, because 2 diamonds do not cover the price
		// of the next level.
		Assert.Equal(2, player.diamonds);

		GameStart.player.BuyLevelUp();
		Assert.Equal(2, player.level);
		Assert.Equal(2, player.diamonds);
	}

	[Fact]
	public void EachBossKillRaisesTheMultiplier()
	{
		GameStart.NewGame();
		List<int> percentages = new List<int>();
		PlayerInfo.updateMultiplierDelegate += (multiplier, percentage) => percentages.Add(percentage);

		WeaponManager.BossDeathDelegate(false, WeaponID.Fan, null, false);
		WeaponManager.BossDeathDelegate(false, WeaponID.Fan, null, false);

		PlayerInfo player = GameStart.player.playerInfo;
		Assert.Equal(2, player.totalKillCount);
		// Each kill adds one percent: the delegate reports 1 and then 2, and the multiplier goes
		// from 1.00 to 1.02, compared to six decimals.
		Assert.Equal(new int[] { 1, 2 }, percentages);
		Assert.Equal(1.02, player.multiplier, 6);
	}
}
