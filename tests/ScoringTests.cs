using UnityEngine;
using Xunit;

public class ScoringTests {
	[Fact]
	public void PointsDrainAndTheGateSavesTheTotalWithTheCoinMultiplier() {
		Level level = Host.Load(15);
		Level.Run(1f);
		// Level 15 starts at 15500 and drains 40 a second: 15460 after 1 s.
		Assert.Equal(15500, level.points.startingPoints);
		Assert.Equal(15460, level.points.currentPoints);
		// 40 a second at 120 fps too, though each frame drains a third of a point.
		for (int i = 0; i < 120; i++) Engine.Frame(1f / 120);
		Assert.Equal(15420, level.points.currentPoints);

		// A negative gain shows as red text.
		level.points.AddPoints(-40, false);
		level.points.AddDirectnessPoints(-1000);
		level.points.PlainText("hello");
		Level.Run(0.5f);
		pointText[] texts = (pointText[])Object.FindObjectsOfType(typeof(pointText));
		Assert.Equal("-40", texts[0].GetComponent<TextMesh>().text);
		Assert.Equal(Color.red, texts[0].GetComponent<TextMesh>().color);
		Assert.Equal("hello", texts[1].GetComponent<TextMesh>().text);
		// After 1.1 s in all, every point text is gone.
		Level.Run(0.6f);
		Assert.Empty(Object.FindObjectsOfType(typeof(pointText)));

		level.Touch(level.manager.CParent.FindChild("Coin"), "OnTriggerEnter");
		Level.Run(0.1f);
		// The second coin is taken in the same frame as the gate.
		level.Touch(level.manager.CParent.FindChild("Coin"), "OnTriggerEnter");
		level.Touch(level.Gate, "OnTriggerEnter");
		int points = level.points.currentPoints;
		Level.Run(0.5f);
		// The total is (current + 2000) × 1.4, rounded: 14000 current gives 22400.
		Assert.Equal(Mathf.RoundToInt((points + 2000) * 1.4f), level.points.totalPoints);
		Assert.Equal(level.points.totalPoints, xmlWriter.instance.GetHighScore(15));
		points = level.points.currentPoints;
		Level.Run(0.5f);
		// After a win the points stop draining.
		Assert.Equal(points, level.points.currentPoints);
	}

	[Fact]
	public void ATutorialStartsFromItsNumberAndSavesNothing() {
		Level level = Host.Load(93);
		Level.Run(0.1f);
		// Tutorial 93 starts at 10300 and opens 3 tutorials.
		Assert.Equal(10300, level.points.startingPoints);
		Assert.Equal(3, PlayerPrefs.GetInt("demoUnlockedTutorials"));
		level.Touch(level.manager.CParent.FindChild("Coin"), "OnTriggerEnter");
		Level.Run(0.1f);
		level.Touch(level.Gate, "OnTriggerEnter");
		Level.Run(0.1f);
		// saves.xml has no level93: saving it would throw.
		Assert.True(level.points.totalPoints > 10000);
	}

	[Fact]
	public void TheTotalIsNeverBelowZeroAndALowerScoreIsNotSaved() {
		Level level = Host.Load(15);
		xmlWriter.instance.SetHighScore(15, 50);
		// This sends the total below zero, and it is clamped to 0.
		level.points.AddDirectnessPoints(-100000);
		level.Touch(level.manager.CParent.FindChild("Coin"), "OnTriggerEnter");
		Level.Run(0.1f);
		level.Touch(level.Gate, "OnTriggerEnter");
		Level.Run(0.1f);
		Assert.Equal(0, level.points.totalPoints);
		// The 0 is lower than the saved 50, so the saved 50 stays.
		Assert.Equal(50, xmlWriter.instance.GetHighScore(15));
	}
}
