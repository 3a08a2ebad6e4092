/*
 * Checks the player's coin, diamond and heart accounts. The display delegates receive each new
 * total after every earn or spend, StatsModel counts income by type, heart packs are bought only
 * with enough diamonds, and weapon coins are scaled. Each test starts a new game, and
 * GameStart.Boot clears the delegates, so only the totals recorded here appear.
 */
using System.Collections.Generic;
using Xunit;

public class EconomyTests
{
	[Fact]
	public void EarningAndSpendingTellsTheDisplaysTheNewTotalsAndCountsTheIncome()
	{
		GameStart.NewGame();
		List<float> coins = new List<float>(), diamonds = new List<float>();
		List<int> hearts = new List<int>();
		// Each delegate appends the total it was handed, so the lists keep every update in order.
		GameModel.updateCoinsDelegate += c => coins.Add(c);
		GameModel.updateDiamondsDelegate += d => diamonds.Add(d);
		GameModel.updateHeartsDelegate += h => hearts.Add(h);

		GameStart.player.AddCoins(100, IncomeType.BOSS_KILL);
		GameStart.player.AddCoins(50, 20, IncomeType.STAGE_DROP_PICKED_UP);
		GameStart.player.SpendCoins(30);
		GameStart.player.AddDiamonds(10, IncomeType.OBJECTIVE);
		GameStart.player.SpendDiamonds(4);
		GameStart.player.AddHearts(2, IncomeType.ADS);
		GameStart.player.SpendHearts(1);

		// coins still on the ground are left out of the shown total until picked up
		Assert.Equal(new float[] { 100, 130, 120 }, coins);
		// Diamonds go 10, then 6 after spending 4; hearts go 2, then 1.
		Assert.Equal(new float[] { 10, 6 }, diamonds);
		Assert.Equal(new int[] { 2, 1 }, hearts);
		StatsModel stats = StatsModel.instance;
		// The earned count holds the whole 150 from both adds.
		Assert.Equal(150, stats.totalCoinsEarnt);
		Assert.Equal(50, stats.coinsEarntType[(int)IncomeType.STAGE_DROP_PICKED_UP]);
		Assert.Equal(10, stats.diamondsEarntType[(int)IncomeType.OBJECTIVE]);
		Assert.Equal(4, stats.diamondsSpentTotal);
		Assert.Equal(2, stats.totalHeartsEarnt);
	}

	[Fact]
	public void BuyingHeartsTurnsDiamondsIntoAHeartPackOnlyWhenThePlayerHasEnough()
	{
		GameStart.NewGame();
		PlayerInfo player = GameStart.player.playerInfo;
		// Five diamonds more than one pack costs, so exactly one pack can be bought.
		GameStart.player.AddDiamonds(GHConst.HEART_PACK_DIAMOND_COST + 5, IncomeType.IAP);

		GameStart.player.BuyHeart();
		Assert.Equal(5, player.diamonds);
		Assert.Equal(GHConst.HEARTS_PER_PACK, player.revives);
		Assert.Equal(GHConst.HEART_PACK_DIAMOND_COST, StatsModel.instance.diamondsSpentRevive);

		// With only 5 diamonds left, a second purchase changes neither the diamonds nor the
		// hearts.
		GameStart.player.BuyHeart();
		Assert.Equal(5, player.diamonds);
		Assert.Equal(GHConst.HEARTS_PER_PACK, player.revives);
	}

	[Fact]
	public void CoinsFromAWeaponAreScaledByTheCoinRate()
	{
		GameStart.NewGame();
		GameStart.player.AddCoinsViaWeapon(10);
		// a new player has fewer weapons than the boost asks for, so coins come at the boost rate
		Assert.Equal(10 * GameModel.instance.serverVars.initialBoostRate, GameStart.player.playerInfo.coins);
	}
}
