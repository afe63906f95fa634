using UnityEngine;
using Xunit;

public class FinishTests {
	[Fact]
	public void TheGateOpensOnlyAfterACoinWithEveryNegaterOff() {
		Level level = Host.Load(12);
		Negater negater = level.AddNegater(new Vector3(4, 0, 0));
		Level.Run(0.1f);
		level.Touch(level.Gate, "OnTriggerEnter");
		Level.Run(0.1f);
		// No coin yet, so the gate must stay shut.
		Assert.False(level.Gate.endLevel);

		level.Touch(level.manager.CParent.FindChild("Coin"), "OnTriggerEnter");
		Level.Run(0.1f);
		Assert.Equal(1, level.manager.collectedCoins);
		Assert.True(level.manager.levelWinable);
		level.Touch(level.Gate, "OnTriggerEnter");
		Level.Run(0.1f);
		// The negater is still on, so a coin alone is not enough.
		Assert.False(level.Gate.endLevel);

		// Ground the player first; the negater is only switched off by a grounded player.
		level.ground.gameObject.SendMessage("OnTriggerEnter", level.floor);
		level.Touch(negater, "OnTriggerEnter");
		Level.Run(0.1f);
		level.Touch(level.Gate, "OnTriggerEnter");
		Level.Run(0.1f);
		Assert.True(level.Gate.endLevel);
		Assert.True(level.player.doing.won);
		Assert.True(level.player.stopped);
		Assert.False(level.cam.move);
	}
}
