/*
 * Checks that a boss kill is recorded for replay only once the player reaches the level set for
 * it, and that the HUD's replay and share buttons then play the recording and open its view.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ReplayTests
{
	/// <summary>
	/// Reports a boss death, then steps a tenth of a second past the recording delay, so the HUD is
	/// checked only after that delay has run out.
	/// </summary>
	static void KillBoss()
	{
		WeaponManager.BossDeathDelegate(false, default(WeaponID), null, false);
		Engine.Step(GHConst.RECORDING_DELAY + 0.1f);
	}

	[Fact]
	public void WhenTheServerAllowsItBossFightsAreRecordedAndReplayedFromTheHud()
	{
		// another test may have configured Everyplay in this process; a new process starts unconfigured
		foreach (FieldInfo field in typeof(EveryplayManager).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
			field.SetValue(null, false);
		Everyplay.StopRecording();
		GameStart.NewGame();
		GameModel.instance.serverVars.bossDeathAdsChance = 0;
		KillBoss();
		Assert.Null(GameObject.Find("HUD/EveryplayButton"));
		Assert.Null(GameObject.Find("HUD/ReplayButton"));

		GameStart.player.playerInfo.SetLevel(GHConst.LEVEL_TO_BE_SHOWN_EVERYPLAY);
		GameStart.Restart();
		Assert.True(Everyplay.IsRecording());
		KillBoss();
		Assert.True(EveryplayManager.recordedAtLeastOnce);
		GameStart.Press("HUD/ReplayButton");
		Assert.Contains(Debug.lines, line => line.StartsWith("Everyplay plays recording"));
		GameStart.Press("HUD/EveryplayButton");
		Assert.Equal("Everyplay view opened", Debug.lines.Last());
	}
}
