using UnityEngine;
using Xunit;

public class MusicTests {
	[Fact]
	public void BackgroundLoopsThenTheWinClipPlaysAndSilenceFollows() {
		Level level = Host.Load(12);
		level.music.controlAudio = true;
		Level.Run(0.1f);
		AudioSource source = level.music.bgMusicSource;
		Assert.Same(level.music.clips.background, source.clip);
		Assert.True(source.isPlaying);
		Assert.True(source.loop);
		// Muting sets the volume to 0 and leaves the clip playing.
		level.music.mute = true;
		Level.Run(0.1f);
		Assert.Equal(0, source.volume);

		level.Touch(level.manager.CParent.FindChild("Coin"), "OnTriggerEnter");
		Level.Run(0.1f);
		level.Touch(level.Gate, "OnTriggerEnter");
		Level.Run(0.1f);
		Assert.Same(level.music.clips.win, source.clip);
		Assert.True(source.isPlaying);
		Assert.False(source.loop);
		// The win clip does not loop, so it stops after exactly its own length.
		Level.Run(level.music.clips.win.length);
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void TheLoseClipPlaysOnceWhenTheCameraStops() {
		Level level = Host.Load(12);
		Level.Run(0.1f);
		// Death swaps in the lose clip.
		level.player.isDead = true;
		Level.Run(0.1f);
		AudioSource source = level.music.bgMusicSource;
		Assert.Same(level.music.clips.lose, source.clip);
		Assert.True(source.isPlaying);
		Level.Run(level.music.clips.lose.length);
		Assert.False(source.isPlaying);
		// One more second shows that the lose clip is not started again.
		Level.Run(1f);
		Assert.False(source.isPlaying);
	}
}
