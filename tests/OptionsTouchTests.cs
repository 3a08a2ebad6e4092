/*
 * Checks input blocking and settings in play. HurtByATap is the probe: it taps an arrow at the
 * boss's head and returns the HP lost over one second, so 0 means the tap reached no weapon. Other
 * tests cover muting music and a looping drone sound, push and language across restarts, texts
 * missing in a language, and kill pay scaled by the multiplier.
 */
using UnityEngine;
using Xunit;
using static WeaponTests;

public class OptionsTouchTests
{
	/// <summary>
	/// The HP the boss loses to an arrow tapped at its head.
	/// </summary>
	static float HurtByATap()
	{
		float hp = Boss.hp;
		Tap(AboveHead);
		// One second lets the arrow land before hp is read again.
		Engine.Step(1f);
		return hp - Boss.hp;
	}

	/// <summary>
	/// Opens the options, picks the Japanese flag and closes the panel again, leaving the HUD as it
	/// was.
	/// </summary>
	static void ChooseJapanese()
	{
		GameStart.Press("HUD/OptionButton");
		GameStart.Press("OptionPanel(Clone)/Languages/FlagJapan");
		GameStart.Press("OptionPanel(Clone)/CloseButton");
	}

	[Fact]
	public void ATapReachesNoWeaponThroughAPanelOrDialogNorWhileTheIntroPausesTheGame()
	{
		GameStart.FirstLaunch();
		// A restart after the first launch leaves the game paused by the intro, so the first tap
		// does no damage.
		GameStart.Restart();
		Assert.True(GameModel.isPaused);
		Assert.Equal(0f, HurtByATap());
		Engine.Step(6f); // the office's intro brings its boss in

		string[][] panels = {
			new[] { "HUD/OptionButton", "OptionPanel(Clone)/CloseButton" },
			new[] { "HUD/ObjectiveButton", "ObjectivePanel(Clone)/CloseButton" },
			new[] { "HUD/ScratchCardButton", "ScratchCardScreen(Clone)/CloseButton" },
			new[] { "HUD/HeartButton", "AlertPanel(Clone)/NoButton" } };
		// For each panel, a tap while it is open must do no damage, and once its close or No
		// button is pressed a tap must do damage again; the failure message names that button.
		foreach (string[] panel in panels)
		{
			GameStart.Press(panel[0]);
			Assert.Equal(0f, HurtByATap());
			GameStart.Press(panel[1]);
			Assert.True(HurtByATap() > 0, "after " + panel[1]);
		}
	}

	[Fact]
	public void SoundOffSilencesTheMusicAndALoopingSoundAndSoundOnBringsThemBack()
	{
		GameStart.NewGame();
		// Russia is preloaded so that its BearTetris music plays on a SoundManager source; the two
		// taps left of centre bring in the attack drone, whose own AudioSource is tracked.
		StageHandler.instance.InitStagePreload(StageID.RUSSIA);
		Engine.Frame();
		Select(WeaponID.AttackDrone);
		Tap(Vector3.left * 2);
		Tap(Vector3.left * 2);
		AudioSource buzz = Object.FindObjectOfType<AttackDroneWeaponScript>().audio;
		StageTests.KillTheBoss();
		AudioSource music = System.Array.Find(SoundManager.instance.GetComponents<AudioSource>(), source => source.clip.name.EndsWith("BearTetris"));

		GameStart.Press("HUD/OptionButton");
		GameStart.Press("OptionPanel(Clone)/SoundButton");
		// Sound off sets both volumes to zero and mutes the music, and turning it back on restores
		// SoundManager's two volume constants.
		Assert.Equal(0f, music.volume);
		Assert.Equal(0f, buzz.volume);
		Assert.True(SoundManager.instance.globalMuteMusic);

		GameStart.Press("OptionPanel(Clone)/SoundButton");
		Assert.Equal(SoundManager.musicVolumeAtMic, music.volume);
		Assert.Equal(SoundManager.soundVolumeAtMic, buzz.volume);
	}

	[Fact]
	public void PushTurnedOnStaysOnAfterARestart()
	{
		GameStart.NewGame();
		GameStart.Press("HUD/OptionButton");
		GameStart.Press("OptionPanel(Clone)/PushButton");

		GameStart.Restart();
		Assert.True(GameModel.allowNotification);
		GameStart.Press("HUD/OptionButton");
		Assert.Equal("Push: on", GameStart.TextAt("OptionPanel(Clone)/PushButton/Text2"));
	}

	[Fact]
	public void TheChosenLanguageIsKeptOverARestart()
	{
		GameStart.NewGame();
		ChooseJapanese();

		GameStart.Restart();
		Assert.Equal(Language.JA, GameModel.language);
		Assert.Equal("コイン倍率", GameStart.TextAt("HUD/MultiplierBar/DescriptionText"));
	}

	[Fact]
	public void ATextMissingInTheLanguageIsShownInEnglishWithItsNumber()
	{
		GameStart.NewGame();
		ChooseJapanese();

		GameStart.Press("HUD/HeartButton");
		// The heart title has no Japanese text, so the English "Hearts" shows while Yes is
		// translated; the level-up panel likewise shows the English "Level 2" with its number.
		Assert.Equal("Hearts", GameStart.TextAt("AlertPanel(Clone)/Title"));
		Assert.Equal("はい", GameStart.TextAt("AlertPanel(Clone)/YesButton/Text"));
		GameStart.Press("AlertPanel(Clone)/NoButton");

		GameStart.player.AddXP(100);
		Engine.Frame();
		Assert.Equal("Level 2", GameStart.TextAt("LevelUpPanel(Clone)/PanelObjects/LevelText"));
	}

	[Fact]
	public void InJapaneseTheNewBossTileTakesTheJapaneseFont()
	{
		GameStart.NewGame();
		ChooseJapanese();

		GameStart.Press("HUD/OpenMenuButton");
		GameStart.Press("HUD/MainMenu/BossesTab");
		Assert.Equal("heitic", GameObject.Find("HUD/MainMenu/BossesPage/NewBoss/Name").GetComponent<SpriteText>().fontMaterial.name);
	}

	[Fact]
	public void AKillPaysItsCoinsTimesTheMultiplier()
	{
		GameStart.NewGame();
		for (int i = 0; i < 3; i++)
			WeaponManager.BossDeathDelegate(false, default(WeaponID), null, false);
		// Three kills at one percent each give a multiplier of 1.03.
		Assert.Equal(1.03, GameStart.player.playerInfo.multiplier, 6);

		float coins = GameStart.player.playerInfo.coins;
		StageTests.KillTheBoss();
		// The boss pays 50 coins scaled by coinEarnRate and the multiplier, compared to three
		// decimals.
		Assert.Equal(50 * GameStart.player.coinEarnRate * 1.03f, GameStart.player.playerInfo.coins - coins, 3);
	}
}
