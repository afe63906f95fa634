using UnityEngine;
using Xunit;

public class SaveFileTests {
	[Fact]
	public void SavesEachLevelAndPieceAndSumsThem() {
		Host.Load(3);
		xmlWriter saves = xmlWriter.instance;
		Assert.Same(saves, xmlWriter.instance);
		saves.SetHighScore(3, 12000);
		saves.SetBestTime(3, 41);
		saves.SetBestCoins(3, 2);
		// Coins are summed over all levels: 2 + 3 gives 5.
		saves.SetBestCoins(90, 3);
		saves.SetSetting("qualityLevel", 4);
		saves.setPiece("field", true);
		saves.setPiece("arctic", true);

		// A new scene makes a new xmlWriter, which reads the file again.
		Application.LoadLevel(4);
		saves = xmlWriter.instance;
		Assert.Equal(12000, saves.GetHighScore(3));
		Assert.Equal(41, saves.GetBestTime(3));
		Assert.Equal(5, saves.GetAllCoins());
		Assert.Equal(4, saves.getSetting("qualityLevel"));
		Assert.Equal(1, saves.getPiece("arctic"));
		// Two of the eight pieces are set.
		Assert.Equal(2, saves.getAllPieces());

		saves.clearAll();
		Assert.Equal(0, saves.GetHighScore(3));
		Assert.Equal(0, saves.GetAllCoins());
		Assert.Equal(0, saves.getAllPieces());
	}
}
