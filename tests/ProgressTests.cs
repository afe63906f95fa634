using UnityEngine;
using Xunit;

public class ProgressTests {
	[Fact]
	public void PlayingALevelOpensItAndWinningOpensTheNext() {
		Level level = Host.Load(12);
		// The setting 1 maps to QualityLevel.Fast.
		xmlWriter.instance.SetSetting("qualityLevel", 1);
		Level.Run(0.1f);
		Assert.Equal(QualityLevel.Fast, QualitySettings.currentLevel);
		// Playing level 12 unlocks the levels up to 12.
		Assert.Equal(12, PlayerPrefs.GetInt("demoUnlockedLevels"));

		level.Touch(level.manager.CParent.FindChild("Coin"), "OnTriggerEnter");
		Level.Run(0.1f);
		level.Touch(level.Gate, "OnTriggerEnter");
		Level.Run(0.1f);
		Assert.Equal(13, PlayerPrefs.GetInt("demoUnlockedLevels"));
	}

	[Fact]
	public void LevelsOpenTutorialsAndTutorialsOpenLevels() {
		Host.Load(5);
		// Level 35 opens 4 tutorials.
		PlayerPrefs.SetInt("demoUnlockedLevels", 35);
		Level.Run(0.1f);
		Assert.Equal(4, PlayerPrefs.GetInt("demoUnlockedTutorials"));

		// Tutorial 96 opens 6 tutorials and levels up to 51.
		Host.Load(96);
		Level.Run(0.1f);
		Assert.Equal(6, PlayerPrefs.GetInt("demoUnlockedTutorials"));
		Assert.Equal(51, PlayerPrefs.GetInt("demoUnlockedLevels"));
	}

	[Fact]
	public void LevelsAbove80NeedAllEightPiecesAndStopAt90() {
		Host.Load(2);
		// Without all eight pieces, unlocks above 80 are cut back to 80.
		PlayerPrefs.SetInt("demoUnlockedLevels", 85);
		PlayerPrefs.SetInt("unlockEndgame", 1);
		Level.Run(0.1f);
		Assert.Equal(80, PlayerPrefs.GetInt("demoUnlockedLevels"));

		Host.Load(2);
		foreach (string piece in new string[] {"field", "mountains", "desert", "savanna", "jungle", "aquatic", "arctic", "subterrane"}) {
			xmlWriter.instance.setPiece(piece, true);
		}
		PlayerPrefs.SetInt("unlockEndgame", 1);
		Level.Run(0.1f);
		// With all eight pieces, level 81 and tutorial 9 open.
		Assert.Equal(81, PlayerPrefs.GetInt("demoUnlockedLevels"));
		Assert.Equal(9, PlayerPrefs.GetInt("demoUnlockedTutorials"));
		// Unlocks stop at 90 even with every piece.
		PlayerPrefs.SetInt("demoUnlockedLevels", 95);
		Level.Run(0.1f);
		Assert.Equal(90, PlayerPrefs.GetInt("demoUnlockedLevels"));
	}
}
