using UnityEngine;
using Xunit;

public class HazardTests {
	[Fact]
	public void KillerKillsOnTouch() {
		Level level = Host.Load(12);
		Killer killer = level.AddKiller(new Vector3(4, 0, 0));
		Level.Run(0.1f);
		// Radius while the player is not climbing.
		Assert.Equal(0.012f, killer.GetComponent<SphereCollider>().radius);
		level.Touch(killer, "OnTriggerEnter");
		Level.Run(0.1f);
		Assert.True(level.player.doing.dead);
		Assert.True(killer.anim.IsPlaying("play"));
		Assert.True(level.cam.screenIsDeath);
	}

	[Fact]
	public void KillerWaitsUntilTheClimbEnds() {
		Level level = Host.Load(12);
		Killer killer = level.AddKiller(new Vector3(4, 0, 0));
		ClimbTests.Corner(level, PlayerController.gravityDirections.South);
		level.Touch(killer, "OnTriggerEnter");
		Level.Run(0.1f);
		// While the climb runs the killer's radius is 0.03, and the death waits until the climb
		// ends.
		Assert.Equal(0.03f, killer.GetComponent<SphereCollider>().radius);
		Assert.False(level.player.isDead);
		Level.Run(0.5f);
		Assert.True(level.player.isDead);
	}

	[Fact]
	public void FaderTurnsSolidAboveTheDividePointAndATriggerBelowIt() {
		Level level = Host.Load(12);
		// The fader's divide point is 0.5: above it the fader is solid, below it a trigger.
		Fader fader = level.AddFader(new Vector3(4, 0, 0), 0.5f);
		Level.Run(0.2f);
		// After 0.2 s the fader is solid, in place, its node usable and its bolt on.
		Assert.False(fader.collider.isTrigger);
		Assert.Equal(Vector3.zero, fader.transform.localPosition);
		Assert.True(fader.attatchedNodes[0].canUse);
		Assert.True(fader.bolt1.enabled);
		Assert.True(fader.mat.color.a > 0.5f);

		Level.Run(0.5f);
		// By 0.7 s it is a trigger, pushed to z -10, with its node and bolt off.
		Assert.True(fader.collider.isTrigger);
		Assert.Equal(new Vector3(0, 0, -10), fader.transform.localPosition);
		Assert.False(fader.attatchedNodes[0].canUse);
		Assert.False(fader.bolt1.enabled);

		Level.Run(2f);
		Assert.True(fader.audio.isPlaying);
		// The volume follows the fade at half scale: a fadeValue of 0.8 gives 0.4.
		Assert.Equal(fader.fadeValue * 0.5f, fader.audio.volume);
	}

	[Fact]
	public void FaderStaysATriggerWhileThePlayerIsInside() {
		Level level = Host.Load(12);
		Fader fader = level.AddFader(new Vector3(4, 0, 0), 0.5f);
		Level.Run(1f);
		level.Touch(fader, "OnTriggerEnter");
		// Even well past the divide point it stays a trigger until the player leaves.
		Level.Run(6f);
		Assert.True(fader.fadeValue > 0.5f);
		Assert.True(fader.collider.isTrigger);
		level.Touch(fader, "OnTriggerExit");
		Level.Run(0.2f);
		Assert.False(fader.collider.isTrigger);
	}
}
