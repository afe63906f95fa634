using UnityEngine;
using Xunit;

public class PrefArrayTests {
	[Fact]
	public void SavedValuesWinEditorValuesAreSavedAndArraysRefresh() {
		Host.Load(1);
		// A saved value beats the editor value: run becomes 9, not 7, and jump, which has no save,
		// writes its 5.
		PlayerPrefs.SetInt("run_keys", 9);
		playerPrefManager manager = Level.Make("Prefs", null, Vector3.zero).AddComponent<playerPrefManager>();
		manager.autoRefreshArrays = true;
		prefArray keys = new prefArray();
		keys.name = "keys";
		keys.prefs = new pref[] {new pref(), new pref()};
		keys.prefs[0].name = "jump";
		keys.prefs[0].Int = 5;
		keys.prefs[1].name = "run";
		keys.prefs[1].Int = 7;
		manager.prefList = new prefArray[] {keys};
		Assert.Same(manager, playerPrefManager.instance);

		Level.Run(0.1f);
		Assert.Equal(5, PlayerPrefs.GetInt("jump_keys"));
		Assert.Equal(9, keys.prefs[1].Int);

		PlayerPrefs.SetInt("jump_keys", 11);
		// With autoRefreshArrays on, the array picks up the changed pref within 5 s.
		Level.Run(5f);
		Assert.Equal(11, keys.prefs[0].Int);

		// Loading a new scene replaces the instance.
		Application.LoadLevel(2);
		Assert.NotSame(manager, playerPrefManager.instance);
	}
}
