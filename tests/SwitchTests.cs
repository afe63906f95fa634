using UnityEngine;
using Xunit;

public class SwitchTests {
	[Fact]
	public void StandingOnTheNegaterTurnsItOffAndPlaysItsOffAnimations() {
		Level level = Host.Load(12);
		Negater negater = level.AddNegater(new Vector3(4, 0, 0));
		level.ground.gameObject.SendMessage("OnTriggerEnter", level.floor);
		level.Touch(negater, "OnTriggerEnter");
		Level.Run(0.1f);
		Assert.True(negater.switchedOff);
		// When switched off, the parent's tag changes from "negater" to "Untagged".
		Assert.Equal("Untagged", negater.transform.parent.tag);
		Assert.True(negater.cord.IsPlaying("break"));
		Assert.True(negater.lights);
		// The lights go off after a further 0.8 s, and the first spin stops with them.
		Level.Run(0.8f);
		Assert.False(negater.lights);
		Assert.False(negater.spins[0]);
	}

	[Fact]
	public void TheNegaterIgnoresAPlayerWithTheWrongGravity() {
		Level level = Host.Load(12);
		Negater negater = level.AddNegater(new Vector3(4, 0, 0));
		// The player falls with gravity 1 (South), so a negater set for 2 must ignore them.
		negater.collectGravDirection = 2;
		level.ground.gameObject.SendMessage("OnTriggerEnter", level.floor);
		level.Touch(negater, "OnTriggerEnter");
		Level.Run(0.1f);
		Assert.False(negater.switchedOff);
		Assert.Equal("negater", negater.transform.parent.tag);
	}

	[Fact]
	public void NegaterSwitchRecordsThePlayerInside() {
		Level level = Host.Load(12);
		NegaterSwitch sw = Level.Make("Switch", null, Vector3.zero).AddComponent<NegaterSwitch>();
		level.Touch(sw, "OnTriggerEnter");
		// Entering sets switchable; leaving clears it.
		Assert.True(sw.switchable);
		level.Touch(sw, "OnTriggerExit");
		Assert.False(sw.switchable);
	}
}
