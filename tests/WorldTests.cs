using UnityEngine;
using Xunit;

public class WorldTests {
	[Fact]
	public void FogDimmingKillersAndTheDeathScreen() {
		// Level 85 turns on fog and hides the killer and background until they are shown.
		Level level = Host.Load(85);
		Killer killer = level.AddKiller(new Vector3(5, 0, 0));
		Teleporter teleporter = level.AddTeleporter(new Vector3(6, 0, 0), 1, new Vector3(8, 0, 0), 1);
		Light light = Level.Make("Lamp", null, Vector3.zero).AddComponent<Light>();
		GameObject decoration = Level.Make("Decoration", null, Vector3.zero);
		level.manager.lightsToTurnOff = new Light[] {light};
		level.manager.deleteAfterWinOrDeath = new GameObject[] {decoration};
		Level.Run(0.3f);
		Assert.True(RenderSettings.fog);
		Assert.True(teleporter.teleAnim.IsPlaying("idle"));
		Assert.NotNull(killer.transform.FindChild("Killer").GetComponent<hideUntilShown>());
		Assert.NotNull(GameObject.Find("bg").GetComponent<hideUntilShown>());

		MeshRenderer background = GameObject.Find("bg").GetComponent<MeshRenderer>();
		Assert.Equal(0.4f, background.material.color.r);
		// Cancel dims the background from 0.4 to 0.2.
		Input.PressButton("Cancel");
		Level.Run(0.1f);
		Assert.Equal(0.2f, background.material.color.r);

		// Touching the killer's outer trigger only marks that the player is near it.
		level.Touch(killer.trig, "OnTriggerEnter");
		Level.Run(0.1f);
		Assert.True(level.manager.nearKiller);

		level.Touch(killer, "OnTriggerEnter");
		Level.Run(0.1f);
		Transform backgrounds = GameObject.Find("env_bgs").transform;
		// Death moves the backgrounds to (95,-35,-30), turns them 180 and resets the render queue
		// to -1.
		Assert.Equal(new Vector3(95, -35, -30), backgrounds.position);
		Assert.Equal(new Vector3(0, 180, 0), backgrounds.eulerAngles);
		Assert.Equal(-1, background.material.renderQueue);
		// Both were destroyed, so they read as null.
		Assert.False(light);
		Assert.False(decoration);
	}

	[Fact]
	public void ASceneWithoutBackgroundsStillStarts() {
		Level level = Host.Load(92);
		// The backgrounds are removed before the first frame; level 92 must still open 2 tutorials
		// and count coins.
		Object.Destroy(GameObject.Find("env_bgs"));
		Level.Run(0.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("demoUnlockedTutorials"));
		level.Touch(level.manager.CParent.FindChild("Coin"), "OnTriggerEnter");
		Level.Run(0.1f);
		Assert.Equal(1, level.manager.collectedCoins);
	}
}
