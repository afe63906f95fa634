using UnityEngine;
using Xunit;

public class TeleporterTests {
	[Fact]
	public void TeleporterSendsAMatchingPlayerToTheOtherPad() {
		Level level = Host.Load(12);
		// One pad at (6,0,0) takes gravity 1 (South); the other pad is at (8,3,0) with gravity 3
		// (North).
		Teleporter teleporter = level.AddTeleporter(new Vector3(6, 0, 0), 1, new Vector3(8, 3, 0), 3);
		Vignetting warp = level.cam.GetComponent<Vignetting>();
		level.ground.gameObject.SendMessage("OnTriggerEnter", level.floor);
		level.Touch(teleporter.teleporter1, "OnTriggerEnter");
		// The player does not move before 4.7 s.
		Level.Run(4.7f);
		Assert.Equal(Vector3.zero, level.player.transform.position);
		Level.Run(0.2f);
		// By 4.9 s the player is at the other pad, with North gravity, turned 180, and the camera
		// at z -10.
		Assert.Equal(new Vector3(8, 3, 0), level.player.transform.position);
		Assert.Equal(PlayerController.gravityDirections.North, level.player.currentGD);
		Assert.Equal(new Vector3(0, 0, 180), level.player.transform.eulerAngles);
		Assert.Equal(new Vector3(8, 3, -10), level.cam.transform.position);
		Assert.True(teleporter.teleAnim.IsPlaying("teleporterAnim"));

		Level.Run(4.5f);
		// The warp's chromatic aberration rises above 40 and is back at 0 1.6 s later.
		Assert.True(warp.chromaticAberrationIntensity > 40);
		Level.Run(1.6f);
		Assert.Equal(0, warp.chromaticAberrationIntensity);
	}

	[Fact]
	public void ThePadIgnoresAPlayerWhoseGravityDoesNotMatch() {
		Level level = Host.Load(12);
		// Gravity 2 does not match the player's South, so the pad must do nothing.
		Teleporter teleporter = level.AddTeleporter(new Vector3(6, 0, 0), 2, new Vector3(8, 3, 0), 3);
		level.ground.gameObject.SendMessage("OnTriggerEnter", level.floor);
		level.Touch(teleporter.teleporter1, "OnTriggerEnter");
		Level.Run(5f);
		Assert.Equal(Vector3.zero, level.player.transform.position);
		Assert.Equal(PlayerController.gravityDirections.South, level.player.currentGD);
	}
}
