using UnityEngine;
using Xunit;

public class PusherTests {
	[Fact]
	public void PumpTurnsGravityAndLiftsAGroundedPlayer() {
		Level level = Host.Load(12);
		// Direction 2 turns gravity East.
		Pusher pump = level.AddPusher(2, new Vector3(4, 0, 0));
		level.ground.gameObject.SendMessage("OnTriggerEnter", level.floor);
		level.player.transform.position = new Vector3(4, 0, 0);
		Level.Run(0.1f);
		Assert.True(pump.bubbles.emit);
		// When the player is grounded the pump's box is 0.6 wide; in the air it is 0.2.
		Assert.Equal(0.6f, pump.GetComponent<BoxCollider>().size.x);
		level.Touch(pump, "OnTriggerEnter");
		Assert.Equal(PlayerController.gravityDirections.East, level.player.currentGD);
		Assert.Equal(2, level.player.shiftDirection);
		// The lift is 0.5 on y, along with the quarter turn to East.
		Assert.Equal(new Vector3(4, 0.5f, 0), level.player.transform.position);
		Assert.Equal(new Vector3(0, 0, 90), level.player.transform.eulerAngles);
		Assert.False(pump.deactive);
	}

	[Fact]
	public void APushInTheAirDisablesThePumpUntilLanding() {
		Level level = Host.Load(12);
		Pusher east = level.AddPusher(2, new Vector3(4, 0, 0));
		Pusher north = level.AddPusher(3, new Vector3(8, 0, 0));
		Level.Run(0.1f);
		Assert.Equal(0.2f, east.GetComponent<BoxCollider>().size.x);
		level.Touch(east, "OnTriggerEnter");
		// A push in the air disables the pump and leaves the player where they were.
		Assert.True(east.deactive);
		Assert.Equal(Vector3.zero, level.player.transform.position);
		level.Touch(east, "OnTriggerEnter");
		level.Touch(north, "OnTriggerEnter");
		Assert.Equal(3, level.player.shiftDirection);
		// Reset by hand, so the next check shows the disabled pump does not touch it.
		level.player.shiftDirection = 1;
		level.Touch(east, "OnTriggerEnter");
		Assert.Equal(1, level.player.shiftDirection);

		// Landing enables the pump again.
		level.ground.gameObject.SendMessage("OnTriggerEnter", level.floor);
		Level.Run(0.1f);
		level.Touch(east, "OnTriggerEnter");
		Assert.Equal(2, level.player.shiftDirection);
	}
}
