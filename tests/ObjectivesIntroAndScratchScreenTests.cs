/*
 * Plays objectives, the intro tutorial and the scratch card screen through taps and timed steps.
 * It relies on WeaponTests' Select, Tap, AboveHead and Boss, imported with using static. Several
 * tests restart to show what persists: the weapon-kill objective, the complete icon and the
 * unlocked secret stage. The intro test starts from GameStart.FirstLaunch, so the tutorial's steps
 * decide which buttons respond.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static WeaponTests;

/// <summary>
/// Objectives, the intro and the scratch screen, as a new player meets them over several launches.
/// </summary>
public class ObjectivesIntroAndScratchScreenTests
{
	/// <summary>
	/// Opens the objective panel from its HUD button and returns the panel's script, from which the
	/// tests read the rows.
	/// </summary>
	static ObjectivePanelScript OpenObjectivePanel()
	{
		GameStart.Press("HUD/ObjectiveButton");
		return GameObject.Find("ObjectivePanel(Clone)").GetComponent<ObjectivePanelScript>();
	}

	[Fact]
	public void TheWeaponKillObjectiveAdvancesOnlyOnAKillWithItsWeapon()
	{
		GameStart.NewGame();
		GameStart.player.AddDiamonds(100, IncomeType.IAP);
		ObjectivePanelScript panel = OpenObjectivePanel();
		// All three rows are pressed in the same frame, with the 100 diamonds paying for the
		// skips, which brings KILL_WITH_Dynamite into play.
		foreach (ObjectiveContainerScript row in new[] { panel.containerA, panel.containerB, panel.containerC })
			Assert.True(row.collectButton.Press());
		Engine.Frame();
		GameStart.Press("ObjectivePanel(Clone)/CloseButton");
		ObjectiveInfo objective = ObjectiveModel.instance.GetObjectiveInfo(ObjectiveID.KILL_WITH_Dynamite);
		Assert.Equal(ObjectiveState.ACTIVE, objective.objectiveState);

		Select(WeaponID.Arrow);
		// Up to 20 arrow taps, half a second apart, stopping once the boss dies; an Arrow kill
		// must leave the Dynamite objective at 0.
		for (int i = 0; i < 20 && !Boss.isDead; i++)
		{
			Tap(AboveHead);
			Engine.Step(0.5f);
		}
		Assert.True(Boss.isDead);
		Assert.Equal(0, objective.currentProgress);

		GameStart.Restart();
		// The objective is looked up again after the restart rather than through the earlier
		// reference.
		objective = ObjectiveModel.instance.GetObjectiveInfo(ObjectiveID.KILL_WITH_Dynamite);
		Select(WeaponID.Dynamite);
		for (int i = 0; i < 20 && !Boss.isDead; i++)
		{
			Tap(AboveHead);
			Engine.Step(1.5f);
		}
		Assert.Equal(ObjectiveState.COMPLETED, objective.objectiveState);
	}

	[Fact]
	public void ACompletedObjectiveShowsTheCompleteIconAgainAfterARestart()
	{
		GameStart.NewGame();
		// Three boss kills complete KILL_BOSSES, and the icon must appear again after the restart.
		for (int i = 0; i < 3; i++)
			WeaponManager.BossDeathDelegate(false, WeaponID.Arrow, null, false);
		Assert.NotNull(GameObject.Find("HUD/ObjectiveButton/CompleteIcon"));
		GameStart.Restart();
		Assert.NotNull(GameObject.Find("HUD/ObjectiveButton/CompleteIcon"));
	}

	[Fact]
	public void ClosingTheObjectivePanelRightAfterACollectEndsCleanly()
	{
		GameStart.NewGame();
		for (int i = 0; i < 3; i++)
			WeaponManager.BossDeathDelegate(false, WeaponID.Arrow, null, false);
		// Collect is pressed and the panel is closed at once; a second later the panel is gone,
		// and reopening it shows REACH_LEVEL in row A, so the collect finished despite the close.
		Assert.True(OpenObjectivePanel().containerA.collectButton.Press());
		GameStart.Press("ObjectivePanel(Clone)/CloseButton");
		Engine.Step(1f);
		Assert.Null(GameObject.Find("ObjectivePanel(Clone)"));
		Assert.Equal(ObjectiveID.REACH_LEVEL, OpenObjectivePanel().containerA.objectiveID);
	}

	[Fact]
	public void TheFullUnlockBarUnlocksTheSecretStage()
	{
		GameStart.NewGame();
		GameStart.player.AddDiamonds(1000, IncomeType.IAP);
		ObjectivePanelScript panel = OpenObjectivePanel();
		// Row A is emptied as in the prestige test. The secret stage stays locked after B, and
		// once C brings the count to 11/11 it is unlocked after the restart.
		while (panel.containerA != null)
		{
			Assert.True(panel.containerA.collectButton.Press());
			Engine.Frame();
		}
		Assert.True(panel.containerB.collectButton.Press());
		Assert.Equal(StageState.LOCKED, GameModel.instance.stageModel.GetStageInfo(StageID.SECRET).stageState);
		Assert.True(panel.containerC.collectButton.Press());
		Assert.Equal("11/11", panel.collectedCount.Text);
		GameStart.Restart();
		Assert.Equal(StageState.UNLOCKED, GameModel.instance.stageModel.GetStageInfo(StageID.SECRET).stageState);
	}

	[Fact]
	public void TheScratchScreensCloseButtonRefusesPressesUntilTheCardIsPaid()
	{
		const string SCREEN = "ScratchCardScreen(Clone)";
		GameStart.NewGame();
		// One scratch card is granted so that the Buy button can start a card.
		GameStart.player.playerInfo.scratchCardLeft = 1;
		GameStart.Press("HUD/ScratchCardButton");
		GameStart.Press(SCREEN + "/BuyScratchButton");
		Engine.Frame();
		tk2dButton close = GameObject.Find(SCREEN + "/CloseButton").GetComponent<tk2dButton>();
		// The close button refuses presses while the card is unscratched.
		Assert.False(close.Press());
		ScratchCardPanelScript card = GameObject.Find(SCREEN).GetComponent<ScratchCardControllerPanelScript>().scratchCards.Single(c => c.gameObject.activeInHierarchy);
		foreach (ScratcherScript pad in card.scratchPads.Take(3))
		{
			// Each of the first three pads receives 400 moving touches on a 20 by 20 grid, spaced
			// 4 apart from −38 to +38 around the pad's centre; for k = 21, x = 1·4 − 38 = −34 and
			// y = 1·4 − 38 = −34.
			Input.SetTouches(Enumerable.Range(0, 400).Select(k => new Touch { phase = TouchPhase.Moved, position = pad.viewCamera.WorldToScreenPoint(pad.transform.position + new Vector3(k % 20 * 4 - 38, k / 20 * 4 - 38, 0)) }).ToArray());
			Engine.Frame();
		}
		// With the touches cleared, close still refuses; only after 3.5 more seconds does a press
		// close the screen.
		Input.SetTouches();
		Assert.False(close.Press());
		Engine.Step(3.5f);
		GameStart.Press(SCREEN + "/CloseButton");
		Assert.Null(GameObject.Find(SCREEN));
	}

	[Fact]
	public void TheIntroTakesTheMenuButtonOnlyAfterTheHeartAndLeavingTheScratchScreenGivesTheHUDBack()
	{
		GameStart.FirstLaunch();
		Vector3 scratchIconAt = HUD.instance.scratchCardButton.transform.localPosition;
		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/CloseMenuButton");
		Engine.Step(0.5f);
		// Opening and closing the menu before the heart brings no tutorial arrow to the scratch
		// card button and leaves the menu button in the HUD.
		Assert.Null(GameObject.Find("ScratchCardButton/TutorialArrow(Clone)"));
		Assert.NotNull(GameObject.Find("HUD/OpenMenuButton"));

		// Once the heart prompt is declined, the menu button leads on to the scratch card; closing
		// that screen must remove the tutorial blocker, put the scratch icon back where it started
		// and keep the menu button in the HUD.
		GameStart.Press("HeartButton");
		GameStart.Press("AlertPanel(Clone)/NoButton");
		GameStart.Press("OpenMenuButton");
		Engine.Step(0.5f);
		GameStart.Press("ScratchCardButton");
		Engine.Step(0.1f);
		GameStart.Press("ScratchCardScreen(Clone)/CloseButton");
		Assert.Null(GameObject.Find("TutorialBlocker(Clone)"));
		Assert.Equal(scratchIconAt, GameObject.Find("HUD/ScratchCardButton").transform.localPosition);
		Assert.NotNull(GameObject.Find("HUD/OpenMenuButton"));
	}
}
