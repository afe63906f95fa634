using UnityEngine;
using Xunit;

public class ClimbTests {
	/// <summary>
	/// Builds a corner from the given gravity to East, grounds the player and puts them on node1,
	/// then presses Climb 0.3 s later.
	/// </summary>
	internal static climbTrigger Corner(Level level, PlayerController.gravityDirections from) {
		climbTrigger corner = Level.AddClimb(null, "Corner", from, PlayerController.gravityDirections.East);
		corner.transform.localPosition = new Vector3(4, 0, 0);
		level.ground.gameObject.SendMessage("OnTriggerEnter", level.floor);
		level.Touch(corner.node1, "OnTriggerEnter");
		Level.Run(0.3f);
		Input.PressButton("Climb");
		Level.Run(0.1f);
		return corner;
	}

	[Fact]
	public void ClimbTakesThePlayerRoundTheCornerToTheOtherNode() {
		Level level = Host.Load(12);
		climbTrigger corner = Corner(level, PlayerController.gravityDirections.South);
		Assert.True(level.player.doing.climbing);
		Level.Run(0.5f);
		Assert.False(level.player.doing.climbing);
		Assert.Equal(PlayerController.gravityDirections.East, level.player.currentGD);
		Assert.Equal(2, level.player.shiftDirection);
		Assert.Equal(new Vector3(0, 0, 90), level.player.transform.eulerAngles);
		Assert.Equal(corner.node2.transform.position, level.player.transform.position);
	}

	[Fact]
	public void ANodeFacingAnotherGravityIsNotClimbed() {
		Level level = Host.Load(12);
		// The player falls South, so a node set for North must not start a climb.
		Corner(level, PlayerController.gravityDirections.North);
		Level.Run(0.5f);
		Assert.False(level.player.doing.climbing);
		Assert.Equal(PlayerController.gravityDirections.South, level.player.currentGD);
	}
}
