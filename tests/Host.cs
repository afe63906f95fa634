using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's scene is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Gives each test its own copy of saves.xml and clean progress prefs, then loads the level as the example does.
/// </summary>
public static class Host {
	public static Level Load(int number) {
		string data = Directory.CreateTempSubdirectory("saves").FullName;
		File.Copy(System.AppContext.BaseDirectory + "saves.xml", data + "/saves.xml");
		Application.dataPath = data;
		PlayerPrefs.SetInt("demoUnlockedLevels", 0);
		PlayerPrefs.SetInt("demoUnlockedTutorials", 0);
		PlayerPrefs.SetInt("unlockEndgame", 0);
		return Level.Load(number);
	}
}
