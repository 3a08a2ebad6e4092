/*
 * Drives single HUD parts directly rather than through whole menus. The locked customization
 * notice is opened with an unlock level and a price, the name field is fed through
 * TouchScreenKeyboard, SoundManager's sources are checked under mute, and FadeScript fades the
 * objective complete icon. Each test acts and then advances Engine frames or steps before
 * checking.
 */
using UnityEngine;
using Xunit;

public class PanelPartsTests
{
	[Fact]
	public void TheLockedNoticeSellsTheUnlockLevelForDiamondsOrIsDismissed()
	{
		GameStart.NewGame();
		PlayerInfo player = GameStart.player.playerInfo;
		GameStart.player.AddDiamonds(10, IncomeType.IAP);

		// The notice asks 20 diamonds for level 3; with only 10 the Faster button changes nothing,
		// and the panel stays open until Never closes it.
		HUD.instance.OpenLockedCustomizationPanel(3, 20);
		Engine.Frame();
		Assert.True(GameModel.showLockedCustomizationPanel);
		Assert.Equal("Unlocks at level 3", GameStart.TextAt("LockedCustomizationPanel(Clone)/Description"));
		Assert.Equal("20", GameStart.TextAt("LockedCustomizationPanel(Clone)/FasterButton/DiamondText"));
		GameStart.Press("LockedCustomizationPanel(Clone)/FasterButton");
		Assert.Equal(10, player.diamonds);
		Assert.Equal(1, player.level);
		GameStart.Press("LockedCustomizationPanel(Clone)/NeverButton");
		Assert.Null(GameObject.Find("LockedCustomizationPanel(Clone)"));
		Assert.False(GameModel.showLockedCustomizationPanel);

		// With 30 diamonds the same offer is paid, the player jumps to level 3 and the panel
		// closes.
		GameStart.player.AddDiamonds(20, IncomeType.IAP);
		HUD.instance.OpenLockedCustomizationPanel(3, 20);
		Engine.Frame();
		GameStart.Press("LockedCustomizationPanel(Clone)/FasterButton");
		Assert.Equal(3, player.level);
		// 30 - 20, plus the diamonds that levels 2 and 3 and the new rank pay
		Assert.Equal(10 + 1 + 2 + GameModel.instance.serverVars.rankUpDiamondReward, player.diamonds);
		Assert.Null(GameObject.Find("LockedCustomizationPanel(Clone)"));

		HUD.instance.OpenLockedCustomizationPanel(5, 20);
		Engine.Frame();
		// The close button also dismisses the notice, here opened for level 5.
		GameStart.Press("LockedCustomizationPanel(Clone)/CloseButton");
		Assert.Null(GameObject.Find("LockedCustomizationPanel(Clone)"));
	}

	[Fact]
	public void TheNameFieldTakesTypedTextUpToItsLengthAndReportsDoneOrCancel()
	{
		GameStart.NewGame();
		HUD.instance.bossCustomizationMenuGO.SetActive(true);
		Engine.Frame();
		InputField field = GameObject.Find("HUD/BossCustomizationMenu/NameField").GetComponent<InputField>();
		bool? canceled = null;
		// canceled stays null until the field reports done, and then holds whether the input was
		// canceled.
		field.inputFieldOnDoneDelegate = c => canceled = c;
		Assert.Equal("Name", GameStart.TextAt("HUD/BossCustomizationMenu/NameField/DefaultText"));

		GameStart.Press("HUD/BossCustomizationMenu/NameField");
		Assert.NotNull(GameObject.Find("HUD/BossCustomizationMenu/NameField/Cursor"));
		TouchScreenKeyboard.last.text = "Mister Boss The Great";
		Engine.Frame();
		// The typed name is cut to its first 12 characters, "Mister Boss " with its trailing
		// space, and the placeholder text hides.
		Assert.Equal("Mister Boss ", GameStart.TextAt("HUD/BossCustomizationMenu/NameField/FieldText"));
		Assert.Null(GameStart.TextAt("HUD/BossCustomizationMenu/NameField/DefaultText"));
		TouchScreenKeyboard.last.done = true;
		Engine.Frame();
		Assert.False(canceled);
		Assert.Null(GameObject.Find("HUD/BossCustomizationMenu/NameField/Cursor"));

		GameStart.Press("HUD/BossCustomizationMenu/NameField");
		TouchScreenKeyboard.last.wasCanceled = true;
		Engine.Frame();
		// A second session, canceled from the keyboard, reports true.
		Assert.True(canceled);
	}

	[Fact]
	public void TheSoundManagerPlaysThroughSourcesItTracksAndHonoursTheMute()
	{
		GameStart.NewGame();
		GameStart.Press("HUD/HeartButton");
		GameStart.Press("AlertPanel(Clone)/NoButton");
		// Declining the heart prompt plays ButtonClick on a source held by SoundManager, at the
		// sound volume constant.
		AudioSource click = System.Array.Find(SoundManager.instance.GetComponents<AudioSource>(), source => source.clip.name == "ButtonClick");
		Assert.Equal("ButtonClick", click.clip.name);
		Assert.True(click.isPlaying);
		Assert.Equal(SoundManager.soundVolumeAtMic, click.volume);

		// Setting isMuted zeroes both the playing source and one started while muted, and clearing
		// it restores soundVolumeAtMic.
		GameModel.isMuted = true;
		Assert.Equal(0f, click.volume);
		AudioSource muted = SoundManager.PlaySound(SoundEnum.StageHit, null, true);
		Assert.Equal(0f, muted.volume);
		GameModel.isMuted = false;
		Assert.Equal(SoundManager.soundVolumeAtMic, muted.volume);

		Engine.Step(2.5f); // past the office intro's music too
		// After 2.5 seconds no AudioSource is left on the manager.
		Assert.Empty(SoundManager.instance.GetComponents<AudioSource>());
	}

	[Fact]
	public void AFadeLoopsOrFadesInHoldsFadesOutAndDestroysItself()
	{
		GameStart.NewGame();
		HUD.instance.ShowCompleteIcon(default(ObjectiveID));
		tk2dSprite icon = GameObject.Find("HUD/ObjectiveButton/CompleteIcon").GetComponent<tk2dSprite>();
		float lowest = 1f, highest = 0f;
		// Over 40 frames the looping fade takes the icon's alpha between 0.3 and 1.
		for (int i = 0; i < 40; i++)
		{
			Engine.Frame();
			lowest = Mathf.Min(lowest, icon.color.a);
			highest = Mathf.Max(highest, icon.color.a);
		}
		Assert.Equal(0.3f, lowest, 2);
		Assert.Equal(1f, highest, 2);

		FadeScript fade = icon.GetComponent<FadeScript>();
		fade.loopFade = false;
		fade.destroyInFadeObjectEnum = true;
		// With looping off and destroy on, this fade leaves the alpha at 0 by 0.35 seconds with
		// the icon still present, and half a second later the icon has been destroyed.
		fade.FadeObject(1f, 0f, 0.2f, 0.3f, 0.2f);
		Engine.Step(0.35f);
		Assert.Equal(0f, icon.color.a);
		Assert.NotNull(GameObject.Find("HUD/ObjectiveButton/CompleteIcon"));
		Engine.Step(0.5f);
		Assert.Null(GameObject.Find("HUD/ObjectiveButton/CompleteIcon"));
	}
}
