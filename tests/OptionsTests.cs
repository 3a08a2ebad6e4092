/*
 * Checks the options panel. Its toggles for sound, boss voice, talk bubbles and push write
 * GameModel statics and PlayerPrefs, and these survive GameStart.Restart. Language flags re-render
 * the open panel and the HUD in that language and its font. The rate, more games and logo buttons
 * open links, and holding the logo brings up the test buttons.
 */
using UnityEngine;
using Xunit;

public class OptionsTests
{
	[Fact]
	public void TheOptionTogglesChangeTheSettingsAndSurviveARestart()
	{
		GameStart.NewGame();
		GameStart.Press("HUD/OptionButton");
		Assert.Equal("Options", GameStart.TextAt("OptionPanel(Clone)/Title"));

		GameStart.Press("OptionPanel(Clone)/SoundButton");
		GameStart.Press("OptionPanel(Clone)/BossVoiceButton");
		GameStart.Press("OptionPanel(Clone)/BossTalkBubbleButton");
		// One press each turns sound, boss voice and talk bubbles off; sound off is stored as 0
		// under "Sound" and shows the OffSprite.
		Assert.True(GameModel.isMuted);
		Assert.True(SoundManager.instance.globalMuteSounds);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(0f, GameModel.bossVoiceVolume);
		Assert.Equal(0, PlayerPrefs.GetInt("BossVoice"));
		Assert.False(GameModel.bossTalkBubbleIsOn);
		Assert.True(GameObject.Find("OptionPanel(Clone)/SoundButton/OffSprite").renderer.enabled);

		// Push starts off in a new game, so the first press turns it on and the second turns it
		// off again.
		GameStart.Press("OptionPanel(Clone)/PushButton");
		Assert.True(GameModel.allowNotification);
		Assert.Equal("Push: on", GameStart.TextAt("OptionPanel(Clone)/PushButton/Text2"));
		GameStart.Press("OptionPanel(Clone)/PushButton");
		Assert.False(GameModel.allowNotification);

		GameStart.Press("OptionPanel(Clone)/CloseButton");
		Assert.Null(GameObject.Find("OptionPanel(Clone)"));

		GameStart.Restart();
		// After the restart the three settings read back as off, and a single press of Sound
		// unmutes both the model and the sound manager.
		Assert.True(GameModel.isMuted);
		Assert.True(SoundManager.instance.globalMuteSounds);
		Assert.Equal(0f, GameModel.bossVoiceVolume);
		Assert.False(GameModel.bossTalkBubbleIsOn);
		GameStart.Press("HUD/OptionButton");
		GameStart.Press("OptionPanel(Clone)/SoundButton");
		Assert.False(GameModel.isMuted);
		Assert.False(SoundManager.instance.globalMuteSounds);
	}

	[Fact]
	public void ALanguageFlagPutsTheOpenTextsInThatLanguageAndItsFont()
	{
		GameStart.NewGame();
		GameStart.Press("HUD/OptionButton");

		// Each flag sets GameModel.language and changes both the panel title and the HUD text,
		// with a font material per language: heitic for Japanese, korean for Korean and cooper for
		// English.
		GameStart.Press("OptionPanel(Clone)/Languages/FlagJapan");
		Assert.Equal(Language.JA, GameModel.language);
		Assert.Equal("オプション", GameStart.TextAt("OptionPanel(Clone)/Title"));
		Assert.Equal("コイン倍率", GameStart.TextAt("HUD/MultiplierBar/DescriptionText"));
		Assert.Equal("heitic", GameObject.Find("OptionPanel(Clone)/Title").GetComponent<SpriteText>().fontMaterial.name);

		GameStart.Press("OptionPanel(Clone)/Languages/FlagKorea");
		Assert.Equal("옵션", GameStart.TextAt("OptionPanel(Clone)/Title"));
		Assert.Equal("korean", GameObject.Find("HUD/MultiplierBar/DescriptionText").GetComponent<SpriteText>().fontMaterial.name);

		GameStart.Press("OptionPanel(Clone)/Languages/FlagUSA");
		Assert.Equal("Options", GameStart.TextAt("OptionPanel(Clone)/Title"));
		Assert.Equal("cooper", GameObject.Find("OptionPanel(Clone)/Title").GetComponent<SpriteText>().fontMaterial.name);
	}

	[Fact]
	public void TheLinksOpenTheirAddressesAndHoldingTheLogoOpensTheTestButtons()
	{
		GameStart.NewGame();
		GameStart.Press("HUD/OptionButton");

		// the first press of rate asks again
		GameStart.Press("OptionPanel(Clone)/RateButton");
		Assert.Empty(Application.openedURLs);
		GameStart.Press("OptionPanel(Clone)/RateButton");
		GameStart.Press("OptionPanel(Clone)/MoreGamesButton");
		GameStart.Press("OptionPanel(Clone)/LogoButton");
		// The three presses open, in order, the store constant, the more-games constant and the
		// logo's own link.
		Assert.Equal(new[] { GHConst.URL_APP_STORE, GHConst.URL_MORE_GAMES, "http://studio.example/" }, Application.openedURLs);

		tk2dButton logo = GameObject.Find("OptionPanel(Clone)/LogoButton").GetComponent<tk2dButton>();
		// The logo is held down: after 1 second the test buttons are still absent, and releasing
		// after 2.1 seconds brings them up.
		logo.Down();
		Engine.Step(1f);
		Assert.Null(GameObject.Find("TestButtons"));
		Engine.Step(1.1f);
		logo.Up();
		Assert.NotNull(GameObject.Find("TestButtons"));

		// the first close after the test buttons only puts them away
		GameStart.Press("OptionPanel(Clone)/CloseButton");
		Assert.NotNull(GameObject.Find("OptionPanel(Clone)"));
		GameStart.Press("OptionPanel(Clone)/CloseButton");
		Assert.Null(GameObject.Find("OptionPanel(Clone)"));
	}
}
