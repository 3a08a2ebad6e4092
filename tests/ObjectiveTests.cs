/*
 * Tests objectives, which fill three slots A, B and C, starting as kill bosses, earn coins and
 * upgrade weapons. They advance from the boss-death event and from coin income, and completing one
 * shows the HUD icon. Collecting pays the rewards and slides in the next objective, a skip costs
 * diamonds, and prestige restarts the list. KillBoss and PressRow each run one Engine.Frame after
 * acting, so the HUD and panel have updated before anything is asserted.
 */
using UnityEngine;
using Xunit;

public class ObjectiveTests
{
	/// <summary>
	/// Raises the boss-death event directly as a Fan kill, passing iHadCrown through as the last
	/// argument.
	/// </summary>
	static void KillBoss(bool iHadCrown)
	{
		WeaponManager.BossDeathDelegate(false, WeaponID.Fan, null, iHadCrown);
		Engine.Frame();
	}

	static ObjectiveInfo Info(ObjectiveID iID)
	{
		return ObjectiveModel.instance.GetObjectiveInfo(iID);
	}

	[Fact]
	public void TheThreeObjectivesAdvanceFromBossKillsAndCoinsCompleteAtTheirTotalAndAreSaved()
	{
		GameStart.NewGame();
		ObjectiveModel model = ObjectiveModel.instance;
		Assert.Equal(new[] { ObjectiveID.KILL_BOSSES, ObjectiveID.EARN_COINS, ObjectiveID.UPGRADE_WEAPONS },
					 new[] { model.objectiveA, model.objectiveB, model.objectiveC });
		Assert.Null(GameObject.Find("HUD/ObjectiveButton/CompleteIcon"));

		KillBoss(false);
		KillBoss(false);
		GameStart.player.AddCoins(120, IncomeType.STAGE_DROP_PICKED_UP);
		Assert.Equal(2, Info(ObjectiveID.KILL_BOSSES).currentProgress);
		Assert.Null(GameObject.Find("HUD/ObjectiveButton/CompleteIcon"));
		// Only a lower bound is checked, since the earned coins must count at least the 120 just
		// added; after the restart the progress must not fall below this value.
		int coins = Info(ObjectiveID.EARN_COINS).currentProgress;
		Assert.True(coins >= 120);

		// The third kill completes KILL_BOSSES, while two were not enough, and the HUD then shows
		// the complete icon.
		KillBoss(false);
		Assert.Equal(ObjectiveState.COMPLETED, Info(ObjectiveID.KILL_BOSSES).objectiveState);
		Assert.NotNull(GameObject.Find("HUD/ObjectiveButton/CompleteIcon"));

		GameStart.Restart();
		Assert.Equal(ObjectiveState.COMPLETED, Info(ObjectiveID.KILL_BOSSES).objectiveState);
		Assert.True(Info(ObjectiveID.EARN_COINS).currentProgress >= coins);
	}

	static ObjectivePanelScript OpenPanel()
	{
		GameStart.Press("HUD/ObjectiveButton");
		return GameObject.Find("ObjectivePanel(Clone)").GetComponent<ObjectivePanelScript>();
	}

	static void PressRow(ObjectiveContainerScript iRow)
	{
		// Press returns false when the button refuses the press, so the assertion fails the test
		// on a refused press.
		Assert.True(iRow.collectButton.Press());
		Engine.Frame();
	}

	[Fact]
	public void CollectPaysTheRewardsAndTheNextSlidesInWhileSkipCostsDiamonds()
	{
		GameStart.NewGame();
		PlayerInfo player = GameStart.player.playerInfo;
		for (int i = 0; i < 3; i++)
			KillBoss(false);
		ObjectivePanelScript panel = OpenPanel();
		Assert.Null(GameObject.Find("HUD/ObjectiveButton/CompleteIcon"));
		Assert.Equal("Collect", panel.containerA.collectText.Text);
		// The count reads collected objectives out of 11, none yet.
		Assert.Equal("0/11", panel.collectedCount.Text);
		float coins = player.coins;
		float xp = player.xp;
		PressRow(panel.containerA);
		Assert.Equal(coins + 100, player.coins);
		Assert.Equal(xp + 20, player.xp);
		// A second lets the next objective, REACH_LEVEL, slide into row A, and the count becomes
		// 1/11.
		Engine.Step(1f);
		Assert.Equal(ObjectiveID.REACH_LEVEL, panel.containerA.objectiveID);
		Assert.Equal("Climbing", panel.containerA.title.Text);
		Assert.Equal("1/11", panel.collectedCount.Text);

		// Diamonds are lowered to 4, and pressing B then changes nothing, because a skip needs 5.
		// After one more is added, the skip spends all 5 and B moves on to REACH_MULTIPLIER.
		GameStart.player.SpendDiamonds(player.diamonds - 4);
		PressRow(panel.containerB);
		Assert.Equal(ObjectiveID.EARN_COINS, panel.containerB.objectiveID);
		Assert.Equal(4, player.diamonds);
		GameStart.player.AddDiamonds(1, IncomeType.IAP);
		PressRow(panel.containerB);
		Assert.Equal(0, player.diamonds);
		Assert.Equal(ObjectiveID.REACH_MULTIPLIER, panel.containerB.objectiveID);
		Assert.Equal("2/11", panel.collectedCount.Text);
	}

	[Fact]
	public void PrestigeRestartsAllObjectivesWithDoubledTotalsOnceAllAreDone()
	{
		GameStart.NewGame();
		ObjectivePanelScript panel = OpenPanel();
		// The prestige button stays hidden at the start; row A is pressed until it becomes null,
		// then B and C once each, with the 1000 diamonds paying for the skips.
		Assert.False(panel.prestigeButton.gameObject.activeSelf);
		GameStart.player.AddDiamonds(1000, IncomeType.IAP);
		while (panel.containerA != null)
			PressRow(panel.containerA);
		PressRow(panel.containerB);
		PressRow(panel.containerC);
		Assert.Equal("11/11", panel.collectedCount.Text);
		GameStart.Press("ObjectivePanel(Clone)/PrestigeButton");
		Assert.Equal(1, ObjectiveModel.instance.prestigeModeCount);
		// After prestige the first row's total reads 6, twice the 3 kills of the first round, and
		// the collected count is back to 0.
		Assert.Equal("0/6", panel.containerA.totalProgress.Text);
		Assert.Equal("0/11", panel.collectedCount.Text);
	}

	[Fact]
	public void OnlyActiveObjectivesAdvanceAndEachFromItsOwnEvent()
	{
		GameStart.NewGame();
		GameStart.player.AddDiamonds(100, IncomeType.IAP);
		ObjectivePanelScript panel = OpenPanel();
		PressRow(panel.containerA);
		PressRow(panel.containerB);
		PressRow(panel.containerC);
		Assert.Equal(ObjectiveID.KILL_WITH_Dynamite, panel.containerC.objectiveID);

		// Replaced objectives no longer count: a Fan kill leaves KILL_BOSSES and
		// KILL_WITH_Dynamite at 0 while REACH_MULTIPLIER rises, and one Dynamite kill then
		// completes the weapon objective.
		KillBoss(false);
		Assert.Equal(0, Info(ObjectiveID.KILL_BOSSES).currentProgress);
		Assert.Equal(0, Info(ObjectiveID.KILL_WITH_Dynamite).currentProgress);
		Assert.True(Info(ObjectiveID.REACH_MULTIPLIER).currentProgress > 0);
		WeaponManager.BossDeathDelegate(false, WeaponID.Dynamite, null, false);
		Assert.Equal(ObjectiveState.COMPLETED, Info(ObjectiveID.KILL_WITH_Dynamite).objectiveState);

		Assert.Equal(1, Info(ObjectiveID.REACH_LEVEL).currentProgress);
		GameStart.player.AddXP(100000);
		Assert.True(GameStart.player.playerInfo.level > 1);
		// The level progress follows the player's level but goes no higher than 3.
		Assert.Equal(System.Math.Min(GameStart.player.playerInfo.level, 3), Info(ObjectiveID.REACH_LEVEL).currentProgress);
	}
}
