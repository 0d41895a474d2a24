/*
 * Checks the two menu scripts, MainMenuSceneScript and MainMenuSceneScript1, which the theories
 * run side by side. The checks cover start-up music and ads, the Play button fade, the buttons and
 * their printed actions, the driving-style panel, the music toggle, the rate-us prompt and the F1
 * rocking. Each test starts the player with a menu script and stored preferences, and then checks
 * the printed lines, the saved preferences file and objects found by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests : PlayerTest
{
	private static float PlayButtonAlpha()
	{
		return Object("PlayButton").GetComponent<SpriteRenderer>().color.a;
	}

	[Theory]
	[InlineData("MainMenuSceneScript", "showBanner|Play Menubackground volume 1 loop")]
	[InlineData("MainMenuSceneScript1", "Play Menubackground volume 1 loop|No CB")]
	public void StartPlaysMusicSavesAdsAndFadesPlayButton(string menu, string lines)
	{
		Start(menu);
		Assert.Equal(lines.Split('|'), Run("wait 1"));
		Assert.Contains("ads=1", Saved());
		// Alpha is near 0.5 after one second and near 1 after two, which fits a linear two-second
		// fade to 1.
		Assert.InRange(PlayButtonAlpha(), 0.49f, 0.52f);
		Run("wait 1");
		Assert.InRange(PlayButtonAlpha(), 0.98f, 1f);
	}

	[Theory]
	[InlineData("MainMenuSceneScript")]
	[InlineData("MainMenuSceneScript1")]
	public void PlayButtonOpensLevelSelect(string menu)
	{
		Start(menu);
		Run("wait 0.1");
		Assert.Equal(new[] {"check click", Touch, "LoadLevel 1"}, Run("click PlayButton"));
		Assert.Contains(Engine.objects, o => o.name == "LevelSelection");
	}

	[Fact]
	public void DrivingStylePanelSavesChoiceAndBlocksButtons()
	{
		Start(prefs: "steering=1");
		Run("wait 0.1", "click settings");
		Assert.True(Object("drivingstyle").activeSelf);
		Assert.True(MainMenuSceneScript.disableButtons);
		// While the panel is open, clicking Play prints nothing at all.
		Assert.Empty(Run("click PlayButton"));
		Run("click steering");
		Assert.Equal(0, PlayerPrefs.GetInt("steering"));
		Assert.False(Object("drivingstyle").activeSelf);
		Assert.False(MainMenuSceneScript.disableButtons);
		Run("click settings", "click tilt");
		// The file is read after Quit to check that choosing tilt stored steering=1.
		Engine.Quit();
		Assert.Contains("steering=1", Saved());
	}

	[Fact]
	public void MusicButtonMutesAndUnmutes()
	{
		Start();
		Run("wait 0.1", "click MusicButton");
		AudioSource music = Object("MainMenu").GetComponent<AudioSource>();
		SpriteRenderer icon = Object("MusicButton").GetComponent<SpriteRenderer>();
		// The first click mutes and shows OnImage, and the second click restores volume 1 with
		// OffImage.
		Assert.Equal((0f, "OnImage"), (music.volume, icon.sprite.name));
		Run("click MusicButton");
		Assert.Equal((1f, "OffImage"), (music.volume, icon.sprite.name));
	}

	[Fact]
	public void RateUsPromptShowsAtTwoAndLaterHidesIt()
	{
		Start(prefs: "rateus=2");
		Run("wait 0.1");
		Assert.Equal(new[] {"Sure", "Later"}, GUI.buttons.Select(b => b.Key));
		// A stored 2 shows the prompt and already saves rateus as 0, while a stored 1 shows no
		// prompt.
		Assert.Contains("rateus=0", Saved());
		Assert.True(MainMenuSceneScript.disableButtons);
		Assert.Equal(new[] {Touch}, Run("click Later", "wait 0.1"));
		Assert.Empty(GUI.buttons);
		Assert.False(MainMenuSceneScript.disableButtons);
		Start(prefs: "rateus=1");
		Run("wait 0.1");
		Assert.Empty(GUI.buttons);
	}

	[Fact]
	public void RateUsSureSavesRatedAndOpensStorePage()
	{
		Start(prefs: "rateus=2");
		Run("wait 0.1");
		Assert.Equal(new[] {Touch, "OpenURL market://details?id=" + AdNetworkID_Android.PACKAGE_NAME}, Run("click Sure"));
		// Choosing Sure stores -1 and opens the store page built from the package name.
		Assert.Contains("rateus=-1", Saved());
		Assert.False(MainMenuSceneScript.disableButtons);
		Run("wait 0.1");
		Assert.Empty(GUI.buttons);
	}

	[Theory]
	[InlineData("MainMenuSceneScript")]
	[InlineData("MainMenuSceneScript1")]
	public void MoreFeedbackTopappsAndLeaderboardButtonsAnswer(string menu)
	{
		Start(menu);
		Run("wait 0.1");
		Assert.Equal(new[] {Touch, "OpenURL " + AdNetworkID_Android.MORE_APPS_URL}, Run("click MoreButton"));
		Assert.Equal(new[] {Touch, Touch, Touch}, Run("click FeedbackButton", "click TopappsButton", "click LeaderBoard"));
	}

	[Fact]
	public void EscapeShowsExitAd()
	{
		Start();
		Run("wait 0.1");
		Assert.Equal(new[] {"showExitAd"}, Run("key Escape"));
	}

	[Fact]
	public void F1RocksPlayButtonWithBounce()
	{
		Start();
		Run("wait 0.1", "call MainMenu f1", "wait 0.5");
		Transform button = Object("PlayButton").transform;
		// The readings fit a ping-pong RotateTo of z to 10 over 2 s with easeInOutBounce. At 0.5
		// s, p = 0.25 and (1 − EaseOutBounce(0.5)) × 0.5 ≈ 0.117 gives about 1.17°. At 2 s the
		// ease gives 1, so 10°, and by 4 s the ping-pong brings p back to 0.
		Assert.InRange(button.eulerAngles.z, 1f, 1.4f);
		Run("wait 1.5");
		Assert.InRange(button.eulerAngles.z, 9.8f, 10f);
		Run("wait 2");
		Assert.InRange(button.eulerAngles.z, 0f, 0.2f);
	}
}
