using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest {
	[Fact]
	public void IntroRunsFromInitializingToWaves () {
		Assert.Equal (Level.LevelStates.initializing, LevelEvents.RequestLevelState ());
		Load ("Level");
		Host.Run (0.1f);
		Assert.Equal (Level.LevelStates.start, LevelEvents.RequestLevelState ());
		Host.Run (3.5f);
		Assert.Equal ("Mission.1.Start", Get<Text> ("IntroText").text);
		Assert.False (Get ("IntroText").activeSelf);
		Assert.Equal (new[] { "RemoveLines" }, Get<Animator> ("CinematicPanel").triggers);
		Assert.Equal (Level.LevelStates.waves, LevelEvents.RequestLevelState ());
		Load ("Menu");
		Assert.Equal (Level.LevelStates.initializing, LevelEvents.RequestLevelState ());
	}
}
