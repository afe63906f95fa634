using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SceneTests {
	[Fact]
	public void CutscenePlaysTheMovieThenLoadsScene91() {
		// Outside a frame the level loads at once.
		Application.LoadLevel(0);
		PlayerPrefs.SetFloat("playedCutscene", 0);
		cutscene scene = Level.Make("Cutscene", null, Vector3.zero).AddComponent<cutscene>();
		scene.movie = new MovieTexture();
		scene.movieLenght = 2f;
		Level.Run(0.1f);
		Assert.True(scene.movie.isPlaying);
		Assert.False(Screen.showCursor);
		Assert.Equal(1, PlayerPrefs.GetFloat("playedCutscene"));
		// The scene stays at 0 until the movie's 2 s have passed.
		Assert.Equal(0, Application.loadedLevel);
		Level.Run(2f);
		Assert.Equal(91, Application.loadedLevel);
	}

	[Fact]
	public void PromoGoesBackOnAClickAndOpensThePageOnQuit() {
		Application.LoadLevel(99);
		Level.Make("Promo", null, Vector3.zero).AddComponent<Promo>();
		Level.Run(0.1f);
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// The page opens on OnApplicationQuit, and the stub prints OpenURL, so the console is
		// captured around the call.
		Application.Quit();
		Console.SetOut(console);
		Assert.Contains("OpenURL: http://www.gamemaker.example/", output.ToString());
		Assert.Equal(99, Application.loadedLevel);
		// Any click goes back to scene 0.
		Input.PressMouseButton(0);
		Level.Run(0.1f);
		Assert.Equal(0, Application.loadedLevel);
	}
}
