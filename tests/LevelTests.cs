/*
 * Runs the Level scene frame by frame through the host and checks the intro, the finish screens,
 * mission numbering and pausing against fixed timings. The level state is read through
 * LevelEvents.RequestLevelState, which the tests expect to report initializing before a Level
 * loads and after it unloads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest {
	[Fact]
	public void IntroRunsFromInitializingToWaves () {
		// Mission numbers follow Difficulty in steps of 0.01, with mission 1 at 0, so 0.04 gives
		// mission 5.
		PrefsManager.Difficulty = 0.04f;
		Assert.Equal (Level.LevelStates.initializing, LevelEvents.RequestLevelState ());
		Load ("Level");
		Assert.Equal (Level.LevelStates.start, LevelEvents.RequestLevelState ());
		Host.Run (3.5f);
		Assert.Equal ("Mission.5.Start", Get<Text> ("IntroText").text);
		Assert.False (Get ("IntroText").activeSelf);
		Assert.Equal (new[] { "RemoveLines" }, Get<Animator> ("CinematicPanel").triggers);
		Assert.Equal (Level.LevelStates.waves, LevelEvents.RequestLevelState ());
		Load ("Menu");
		Assert.Equal (Level.LevelStates.initializing, LevelEvents.RequestLevelState ());
	}

	[Fact]
	public void BossDeathCompletesTheMissionAndAFailRepeatsIt () {
		Load ("Level");
		Host.Run (3.5f);
		LevelEvents.BossDied ();
		Assert.Equal (0.01f, PrefsManager.Difficulty);
		Assert.Equal ("Mission.1.Complete", Get<Text> ("FinishText").text);
		Assert.Equal ("Next", Get<Text> ("Next").text);
		// The ShowLines trigger fires between 1.4 and 1.6 seconds after the finish, and the
		// statistics panel opens between 1.6 and 2.1.
		Host.Run (1.4f);
		Assert.Equal (new[] { "RemoveLines" }, Get<Animator> ("CinematicPanel").triggers);
		Host.Run (0.2f);
		Assert.Equal (new[] { "RemoveLines", "ShowLines" }, Get<Animator> ("CinematicPanel").triggers);
		Assert.False (Get ("StatisticsPanel").activeSelf);
		Host.Run (0.5f);
		Assert.True (Get ("StatisticsPanel").activeSelf);
		Click ("Next");
		Host.Run (0.1f);
		Host.Run (3.5f);
		Assert.Equal ("Mission.2.Start", Get<Text> ("IntroText").text);
		// A lost mission keeps mission number 2, and the button reads Restart instead of Next.
		LevelEvents.FinishLevel (false);
		Assert.Equal ("Mission.2.Fail", Get<Text> ("FinishText").text);
		Assert.Equal ("Restart", Get<Text> ("Next").text);
	}

	[Fact]
	public void EachWonMissionIsNumberedInTurn () {
		// Eight wins in a row add 0.01 eight times, and each float sum must still give the next
		// whole mission number.
		for (int mission = 1; mission <= 8; mission++) {
			Load ("Level");
			Host.Run (3.5f);
			Assert.Equal ("Mission." + mission + ".Start", Get<Text> ("IntroText").text);
			LevelEvents.BossDied ();
			Assert.Equal ("Mission." + mission + ".Complete", Get<Text> ("FinishText").text);
		}
	}

	[Fact]
	public void FocusAndEscapePauseOnlyAfterTheIntro () {
		Load ("Level");
		Host.Focus (false);
		Host.Press (KeyCode.Escape);
		Host.Run (0.1f);
		Assert.Equal (1, Time.timeScale);
		Host.Run (3.5f);
		// With the pause button off, losing focus still stops time but leaves the pause panel
		// shut; once the button is back on, the next focus loss opens it.
		Get<Button> ("PauseButton").interactable = false;
		Host.Focus (false);
		Assert.Equal (0, Time.timeScale);
		Assert.False (Get ("PausePanel").activeSelf);
		Get<Button> ("PauseButton").interactable = true;
		Host.Focus (false);
		Assert.True (Get ("PausePanel").activeSelf);
		Click ("Resume");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Get ("PausePanel").activeSelf);
		Host.Press (KeyCode.Escape);
		Host.Run (0.1f);
		Assert.Equal (0, Time.timeScale);
		Assert.True (Get ("PausePanel").activeSelf);
		GameObject level = Get ("Level");
		Click ("Restart");
		Assert.Equal (1, Time.timeScale);
		Host.Run (0.1f);
		Assert.NotSame (level, Get ("Level"));
		Assert.Equal ("Level", Application.loadedLevelName);
	}
}
