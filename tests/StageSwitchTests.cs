/*
 * Tests moves between stages through the main menu's stages page: returning to the office after
 * Russia shows its tap-to-start button once and plays no bear tune on a kill, leaving the office
 * during its intro unpauses the game, and dynamite kills make the office workers react and pay the
 * coins on the ground each round.
 */
using UnityEngine;
using Xunit;

public class StageSwitchTests
{
	const string PAGE = "HUD/MainMenu/StagesPage/";
	const string OFFICE = "StageHandler(Clone)/LEVEL_1(Clone)/Stage/";

	[Fact]
	public void BackInTheOfficeAfterRussiaOneTapToStartButtonShowsAndAKillPlaysNoBearTune()
	{
		GameStart.NewGame();
		GameModel.instance.stageModel.GetStageInfo(StageID.RUSSIA).UnlockAfterConstruction();
		Engine.Step(6f); // the office's intro ends with its button shown
		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/StagesTab");
		// Tapping Russia and then the office switches back, so the office intro runs again once
		// the menu closes.
		WeaponShopTests.Tap(PAGE + "RUSSIA");
		WeaponShopTests.Tap(PAGE + "LEVEL_1");
		GameStart.Press("HUD/CloseMenuButton");
		Engine.Step(6f);
		// Exactly one tap-to-start button may exist under the HUD after the return.
		Assert.Single(HUD.instance.GetComponentsInChildren<tk2dButton>(), button => button.name == "TapToStartButton(Clone)");

		StageTests.KillTheBoss();
		Engine.Step(0.5f);
		Assert.DoesNotContain(Object.FindObjectsOfType<AudioSource>(), source => source.clip != null && source.clip.name.EndsWith("BearTetris") && source.isPlaying);
	}

	[Fact]
	public void LeavingTheOfficeDuringItsIntroLeavesTheGameUnpaused()
	{
		GameStart.NewGame();
		GameModel.instance.stageModel.GetStageInfo(StageID.RUSSIA).UnlockAfterConstruction();
		GameStart.Restart();
		Assert.True(GameModel.isPaused);
		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/StagesTab");
		WeaponShopTests.Tap(PAGE + "RUSSIA");
		GameStart.Press("HUD/CloseMenuButton");
		Engine.Step(1);
		Assert.False(GameModel.isPaused);
		WeaponTests.Tap(WeaponTests.AboveHead);
		Engine.Step(1);
		Assert.True(WeaponTests.Boss.hp < WeaponTests.Boss.hpMax);
	}

	[Fact]
	public void ADynamiteKillInTheOfficeMakesAWorkerReactTheOthersCryAndPaysTheCoinsOnTheGroundOncePerReaction()
	{
		GameStart.NewGame();
		Engine.Step(6f);
		GameStart.Press("HUD/TapToStartButton(Clone)");
		// Fixed seed so the random choices made during the kills repeat from run to run.
		Random.seed = 1;
		WeaponTests.Select(WeaponID.Dynamite);
		StageObjectLWFSprite[] workers = System.Array.ConvertAll(new[] { 1, 2, 3 }, i => GameObject.Find(OFFICE + "Worker" + i).GetComponentInChildren<StageObjectLWFSprite>());
		PlayerInfo info = GameStart.player.playerInfo;
		for (int reaction = 0; reaction < 2; reaction++)
		{
			BossScript boss = WeaponTests.Boss;
			// Taps above the head only while no dynamite is in the scene, so one stick at a time
			// is thrown until the boss dies.
			while (!boss.isDead)
			{
				if (Object.FindObjectOfType<DynamiteWeaponScript>() == null)
					WeaponTests.Tap(WeaponTests.AboveHead);
				Engine.Frame();
			}
			float coins = info.coins;
			// Three seconds after the kill one worker is in the wait pose, the others cry, and the
			// ground coins have been paid once.
			Engine.Step(3f);
			StageObjectLWFSprite reacting = System.Array.Find(workers, worker => worker.currentAnimation == StageObjectLWFSprite.Animations.LFT_STAND2WAIT00);
			Assert.NotNull(reacting);
			Assert.All(System.Array.FindAll(workers, worker => worker != reacting),
				worker => Assert.Equal(StageObjectLWFSprite.Animations.LFT_THREATEN_CRY, worker.currentAnimation));
			Assert.Equal(coins + GameModel.instance.serverVars.defaultCoinsOnGround, info.coins);

			// the next round's boss, woken with a heart
			GameStart.player.AddHearts(1, IncomeType.IAP);
			GameStart.Press("HUD/HeartButton");
		}
	}
}
