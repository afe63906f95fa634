using UnityEngine;
using Xunit;

public class ProgressTests {
	[Fact]
	public void PlayingALevelOpensItAndWinningOpensTheNext() {
		Level level = Host.Level(12);
		xmlWriter.instance.SetSetting("qualityLevel", 1);
		global::Level.Run(0.1f);
		Assert.Equal(QualityLevel.Fast, QualitySettings.currentLevel);
		Assert.Equal(12, PlayerPrefs.GetInt("demoUnlockedLevels"));

		level.Touch(level.manager.CParent.FindChild("Coin"), "OnTriggerEnter");
		global::Level.Run(0.1f);
		level.Touch(level.Gate, "OnTriggerEnter");
		global::Level.Run(0.1f);
		Assert.Equal(13, PlayerPrefs.GetInt("demoUnlockedLevels"));
	}

	[Fact]
	public void LevelsOpenTutorialsAndTutorialsOpenLevels() {
		Host.Level(5);
		PlayerPrefs.SetInt("demoUnlockedLevels", 35);
		global::Level.Run(0.1f);
		Assert.Equal(4, PlayerPrefs.GetInt("demoUnlockedTutorials"));

		Host.Level(96);
		global::Level.Run(0.1f);
		Assert.Equal(6, PlayerPrefs.GetInt("demoUnlockedTutorials"));
		Assert.Equal(51, PlayerPrefs.GetInt("demoUnlockedLevels"));
	}

	[Fact]
	public void LevelsAbove80NeedAllEightPiecesAndStopAt90() {
		Host.Level(2);
		PlayerPrefs.SetInt("demoUnlockedLevels", 85);
		PlayerPrefs.SetInt("unlockEndgame", 1);
		global::Level.Run(0.1f);
		Assert.Equal(80, PlayerPrefs.GetInt("demoUnlockedLevels"));

		Host.Level(2);
		foreach (string piece in new string[] {"field", "mountains", "desert", "savanna", "jungle", "aquatic", "arctic", "subterrane"}) {
			xmlWriter.instance.setPiece(piece, true);
		}
		PlayerPrefs.SetInt("unlockEndgame", 1);
		global::Level.Run(0.1f);
		Assert.Equal(81, PlayerPrefs.GetInt("demoUnlockedLevels"));
		Assert.Equal(9, PlayerPrefs.GetInt("demoUnlockedTutorials"));
		PlayerPrefs.SetInt("demoUnlockedLevels", 95);
		global::Level.Run(0.1f);
		Assert.Equal(90, PlayerPrefs.GetInt("demoUnlockedLevels"));
	}
}
