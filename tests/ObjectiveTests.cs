using UnityEngine;
using Xunit;

public class ObjectiveTests
{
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
		int coins = Info(ObjectiveID.EARN_COINS).currentProgress;
		Assert.True(coins >= 120);

		KillBoss(false);
		Assert.Equal(ObjectiveState.COMPLETED, Info(ObjectiveID.KILL_BOSSES).objectiveState);
		Assert.NotNull(GameObject.Find("HUD/ObjectiveButton/CompleteIcon"));

		GameStart.Restart();
		Assert.Equal(ObjectiveState.COMPLETED, Info(ObjectiveID.KILL_BOSSES).objectiveState);
		Assert.True(Info(ObjectiveID.EARN_COINS).currentProgress >= coins);
	}
}
