/*
 * Checks the level-select scene reached from the menu's Play button: the preferences and locks its
 * start sets, opening unlocked and locked levels, and the back and video buttons. LevelSelect
 * starts from the given stored preferences, and each check compares the lines that Run captured.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectionTests : PlayerTest
{
	/// <summary>
	/// Reaches the level select from the menu's Play button; returns what its start printed.
	/// </summary>
	private string[] LevelSelect(string prefs)
	{
		Start(prefs: prefs);
		Run("click PlayButton");
		return Run("wait 0.1");
	}

	private static bool[] LocksShown()
	{
		// Reads Lock0 to Lock19 in order, for comparison with the expected pattern.
		return Enumerable.Range(0, 20).Select(i => Object("Lock" + i).activeSelf).ToArray();
	}

	[Fact]
	public void StartSetsPrefsLogsScreenAndLocksLevels()
	{
		Assert.Equal(new[] {"showBanner", "LogScreen LevelSelection"}, LevelSelect(""));
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("levels"), PlayerPrefs.GetInt("ChartBoastPart")));
		// With no stored value, levels becomes 1 and only Lock0 is hidden. With levels=3, Lock0 to
		// Lock2 are hidden.
		Assert.Equal(Enumerable.Range(0, 20).Select(i => i >= 1), LocksShown());
		LevelSelect("levels=3");
		Assert.Equal(3, PlayerPrefs.GetInt("levels"));
		Assert.Equal(Enumerable.Range(0, 20).Select(i => i >= 3), LocksShown());
	}

	[Fact]
	public void UnlockedPictureOpensItsLevel()
	{
		LevelSelect("levels=3");
		GameObject loading = Object("loading");
		Assert.Equal(new[] {Touch, "LogScreen selectedLevel2", "LoadLevel 2"}, Run("click Level2"));
		// After the click, the saved preferences hold level=6.
		Assert.Contains("level=6", Saved());
		Assert.True(loading.activeSelf);
		Assert.Contains(Engine.objects, o => o.name == "GamePlay");
	}

	[Fact]
	public void LockedPictureShowsDialogUntilItsFirstChildIsTapped()
	{
		LevelSelect("levels=3");
		Run("click Level3");
		Assert.Equal((true, false), (Object("levelLockedDialogue").activeSelf, Object("Backbutton").activeSelf));
		Run("click OK");
		Assert.Equal((false, true), (Object("levelLockedDialogue").activeSelf, Object("Backbutton").activeSelf));
	}

	[Theory]
	[InlineData("click Backbutton", "showAd 1|" + Touch + "|LoadLevel 0")]
	[InlineData("key Escape", "showAd 1|LoadLevel 0")]
	public void BackShowsAdAndReturnsToMenu(string command, string lines)
	{
		LevelSelect("");
		Assert.Equal(lines.Split('|'), Run(command));
		Assert.Contains(Engine.objects, o => o.name == "MainMenu");
	}

	[Fact]
	public void VideoButtonShowsRewardAd()
	{
		LevelSelect("");
		Assert.Equal(new[] {"showAd 4"}, Run("click VideoButton"));
	}
}
