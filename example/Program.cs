using System;
using UnityEngine;

/// <summary>
/// Stands in for the engine's player: loads a scene, lets the scripts run at 60 frames a second, and
/// plays the part of physics and input by sending trigger messages and pressing buttons.
/// </summary>
public static class Program {
	public static void Main(string[] args) {
		string mode = args.Length > 0 ? args[0] : "level";
		if (mode == "cutscene") {
			Cutscene();
		} else if (mode == "promo") {
			Promo();
		} else {
			PlayLevel(args.Length > 1 ? int.Parse(args[1]) : 12);
		}
	}

	static void Step(string what, Level level) {
		PlayerController player = level.player;
		Console.WriteLine(what.PadRight(10) + " coins " + level.manager.collectedCoins + "/" + level.manager.totalCoins + ", winnable " + level.manager.levelWinable
			+ ", gravity " + player.currentGD + ", position " + player.transform.position + ", points " + level.points.currentPoints);
	}

	static void PlayLevel(int number) {
		Level level = Level.Load(number);
		Fader fader = level.AddFader(new Vector3(-10, 0, 0), 0.5f);
		Killer killer = level.AddKiller(new Vector3(-20, 0, 0));
		Pusher pump = level.AddPusher(2, new Vector3(4, 0, 0));
		Teleporter teleporter = level.AddTeleporter(new Vector3(6, 0, 0), 2, new Vector3(8, 0, 0), 1);
		climbTrigger climb = Level.AddClimb(null, "ClimbCorner", PlayerController.gravityDirections.South, PlayerController.gravityDirections.East);
		climb.transform.localPosition = new Vector3(12, 0, 0);
		Negater negater = level.AddNegater(new Vector3(16, 0, 0));
		Console.WriteLine("level " + Application.loadedLevel + ", high score so far " + HighScore(level));

		level.ground.gameObject.SendMessage("OnTriggerEnter", level.floor);
		Level.Run(0.5f);
		Step("ground", level);

		level.player.transform.position = new Vector3(2, 1, 0);
		level.Touch(level.manager.CParent.FindChild("Coin"), "OnTriggerEnter");
		Level.Run(0.2f);
		Step("coin", level);

		level.player.transform.position = pump.transform.position;
		level.Touch(pump, "OnTriggerEnter");
		level.ground.gameObject.SendMessage("OnTriggerExit", level.floor);
		Level.Run(0.3f);
		level.player.transform.position = teleporter.teleporter1.transform.position;
		level.ground.gameObject.SendMessage("OnTriggerEnter", level.floor);
		Step("pump", level);

		level.Touch(teleporter.teleporter1, "OnTriggerEnter");
		while (level.player.shiftDirection != 1) Level.Run(0.1f);
		level.Touch(teleporter.teleporter1, "OnTriggerExit");
		Step("teleport", level);

		level.player.transform.position = climb.node1.transform.position;
		level.Touch(climb.node1, "OnTriggerEnter");
		Level.Run(0.3f);
		Input.PressButton("Climb");
		Level.Run(0.6f);
		level.Touch(climb.node1, "OnTriggerExit");
		Step("climb", level);

		level.player.transform.position = negater.transform.position;
		level.Touch(negater, "OnTriggerEnter");
		Level.Run(1f);
		Console.WriteLine("negater    off " + negater.switchedOff + ", switch tagged " + negater.transform.parent.tag + ", fader at " + fader.fadeValue.ToString("0.00") + ", killer near " + level.manager.nearKiller);

		level.player.transform.position = level.Gate.transform.position;
		level.Touch(level.Gate, "OnTriggerEnter");
		Level.Run(0.5f);
		Step("gate", level);
		Console.WriteLine("gate ended " + level.Gate.endLevel + ", won " + level.player.doing.won + ", total score " + level.points.totalPoints
			+ ", saved high score " + HighScore(level) + ", unlocked levels " + PlayerPrefs.GetInt("demoUnlockedLevels"));
	}

	// Tutorials keep no high score.
	static string HighScore(Level level) {
		return level.manager.levelIsTutorial ? "none (tutorial)" : xmlWriter.instance.GetHighScore(Application.loadedLevel).ToString();
	}

	static void Cutscene() {
		Application.LoadLevel(0);
		cutscene scene = Level.Make("Cutscene", null, Vector3.zero).AddComponent<cutscene>();
		scene.movie = new MovieTexture();
		scene.movieLenght = 3f;
		Engine.Frame(1f / 60);
		Console.WriteLine("movie playing " + scene.movie.isPlaying + ", cursor shown " + Screen.showCursor);
		Level.Run(scene.movieLenght);
		Console.WriteLine("loaded level " + Application.loadedLevel + ", playedCutscene " + PlayerPrefs.GetFloat("playedCutscene"));
	}

	static void Promo() {
		Application.LoadLevel(99);
		Level.Make("Promo", null, Vector3.zero).AddComponent<Promo>().texture = new Texture();
		Engine.Frame(1f / 60);
		Console.WriteLine("promo shown in level " + Application.loadedLevel);
		Application.Quit();
		Input.PressMouseButton(0);
		Engine.Frame(1f / 60);
		Console.WriteLine("clicked: loaded level " + Application.loadedLevel);
	}
}
