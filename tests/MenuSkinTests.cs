using UnityEngine;
using Xunit;

/// <summary>
/// The menus as a new user meets them: the push label, boss items that unlock, skins that show and
/// weapons with nothing in play.
/// </summary>
public class MenuSkinTests
{
	[Fact]
	public void ThePushLabelShowsTheStateFromEitherStart()
	{
		GameStart.NewGame();
		GameStart.Press("HUD/OptionButton");
		Assert.Equal("Push: off", GameStart.TextAt("OptionPanel(Clone)/PushButton/Text"));
		GameStart.Press("OptionPanel(Clone)/PushButton");
		Assert.Equal("Push: on", GameStart.TextAt("OptionPanel(Clone)/PushButton/Text2"));

		GameStart.Restart();
		GameStart.Press("HUD/OptionButton");
		Assert.Null(GameStart.TextAt("OptionPanel(Clone)/PushButton/Text"));
		Assert.Equal("Push: on", GameStart.TextAt("OptionPanel(Clone)/PushButton/Text2"));
		GameStart.Press("OptionPanel(Clone)/PushButton");
		Assert.False(GameModel.allowNotification);
		Assert.Equal(0, PlayerPrefs.GetInt("Push"));
		Assert.Equal("Push: off", GameStart.TextAt("OptionPanel(Clone)/PushButton/Text"));
		Assert.Null(GameStart.TextAt("OptionPanel(Clone)/PushButton/Text2"));
		GameStart.Press("OptionPanel(Clone)/PushButton");
		Assert.True(GameModel.allowNotification);
		Assert.Equal("Push: on", GameStart.TextAt("OptionPanel(Clone)/PushButton/Text2"));
	}
}
