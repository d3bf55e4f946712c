/*
 * xUnit tests that play the game's scripts through Program: each loads a scene, presses buttons by
 * calling their methods or sends physics messages itself, advances time with Program.Run or
 * Program.Frame at 0.25 s a frame, and then reads the recorded state, such as Program.scene,
 * texts, active flags, animator bools, prefs and forces. The constructor resets most of the shared
 * static state before each test. Timing checks run one frame short with nothing changed yet, then
 * one more Frame that brings the change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The stand-in's static state is shared, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {

	/// <summary>
	/// xUnit makes a new instance for each test, so this runs first every time. Time.frameCount and
	/// the mouse frames stay as they are; the count only grows, so an old press never matches a
	/// later frame.
	/// </summary>
	public GameTests () {
		Time.timeScale = 1;
		PlayerPrefs.DeleteAll ();
		SceneManager.requested = null;
		Application.openedURL = null;
		Application.quitRequested = false;
	}

	static BallManagerScript Level () {
		Program.Load ("1");
		return Object.FindObjectOfType<BallManagerScript> ();
	}

	[Fact]
	public void IntroOpensTheMenuAfterOneSecond () {
		Program.Load (0);
		// Three frames leave the intro up; the fourth switches to index 1.
		Program.Run (0.75f);
		Assert.Equal<object> (0, Program.scene);
		Program.Frame ();
		Assert.Equal<object> (1, Program.scene);
	}

	[Fact]
	public void MenuOpensTheLevelsAndHelpAndGoesBackFromHelp () {
		Program.Load (1);
		var menu = Object.FindObjectOfType<MenuScript> ();
		menu.helpButton ();
		Assert.True (menu.helpPanel.GetComponent<Animator> ().GetBool ("Test"));
		menu.turbOffHelpButton ();
		// Nine frames leave the menu alive; after the tenth it has been rebuilt, so the old
		// reference compares equal to null while the scene is still index 1.
		Program.Run (2.25f);
		Assert.True (menu != null);
		Program.Frame ();
		Assert.True (menu == null);
		Assert.Equal<object> (1, Program.scene);
		Object.FindObjectOfType<MenuScript> ().levelsButton ();
		Program.Run (2.25f);
		Assert.Equal<object> (1, Program.scene);
		Program.Frame ();
		Assert.Equal<object> (2, Program.scene);
	}

	[Fact]
	public void MenuOpensItsLinksAndQuits () {
		Program.Load (1);
		var menu = Object.FindObjectOfType<MenuScript> ();
		menu.facebookButoon ();
		Assert.Equal ("https://social.example/studio/", Application.openedURL);
		menu.youtubeButton ();
		Assert.Equal ("https://video.example/channel/studio", Application.openedURL);
		menu.website ();
		Assert.Equal ("https://store.example/developer/studio", Application.openedURL);
		menu.exitButton ();
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void HelpButtonRunsTheTimeAgainAndRaisesThePanel () {
		Level ();
		// Pause sets the time scale to 0 first, so the check below shows that the help button sets
		// it back to 1.
		Object.FindObjectOfType<SceneManagerScript> ().pauseButton ();
		var help = Object.FindObjectOfType<HelpPanelScript> ();
		help.helpPanelButton ();
		Assert.Equal (1, Time.timeScale);
		Assert.True (help.helpPanel.GetComponent<Animator> ().GetBool ("Test"));
	}

	[Fact]
	public void PagesTurnForwardAndBack () {
		Program.Load (2);
		var pages = Object.FindObjectOfType<PanelScript> ();
		pages.przódButton ();
		Assert.False (pages.panelFirst.activeSelf || pages.backGroundFirst.activeSelf);
		Assert.True (pages.panelSecond.activeSelf && pages.backGroundSecond.activeSelf);
		pages.tyłButton ();
		Assert.True (pages.panelFirst.activeSelf && pages.backGroundFirst.activeSelf);
		Assert.False (pages.panelSecond.activeSelf || pages.backGroundSecond.activeSelf);
	}

	[Fact]
	public void FirstLevelIsOpenAtStartAndLoadsAfterItsTransition () {
		Program.Load (2);
		var button = Program.LevelButton ("1");
		Assert.True (button.okay.activeSelf);
		Assert.False (button.nokay.activeSelf);
		button.loadLevelButton ();
		Program.Run (2.25f);
		Assert.Equal<object> (2, Program.scene);
		Program.Frame ();
		Assert.Equal<object> ("1", Program.scene);
	}

	[Theory]
	[InlineData ("2", 1)]
	[InlineData ("noNextLevel2", 3)]
	public void UnlockedLevelOpens (string key, int value) {
		PlayerPrefs.SetInt (key, value);
		Program.Load (2);
		Program.LevelButton ("2").loadLevelButton ();
		Program.Run (2.5f);
		Assert.Equal<object> ("2", Program.scene);
	}

	[Fact]
	public void LockedLevelButtonDoesNothing () {
		Program.Load (2);
		var button = Program.LevelButton ("2");
		Assert.False (button.okay.activeSelf);
		button.loadLevelButton ();
		// Twelve frames pass with no scene change, no transition bool and no sound.
		Program.Run (3);
		Assert.Equal<object> (2, Program.scene);
		Assert.False (button.animationBackground.GetBool ("Test2") || button.audioButton.isPlaying);
	}

	[Fact]
	public void FiveBallsInTheGoalWinAndUnlockTheNextLevel () {
		var goal = Level ();
		Program.Frame ();
		// One 0.25 s frame off 30 s gives 29.75; the fill is the share left, 29.75/30.
		Assert.Equal ("29.75", goal.timeTextFirst.text);
		Assert.Equal ("29.75", goal.timeTextSecond.text);
		Assert.Equal (29.75f / 30, goal.pictureCount.fillAmount);
		foreach (var ball in new [] { goal.ball_1, goal.ball_2, goal.ball_3, goal.ball_4, goal.ball_5 })
			goal.gameObject.SendMessage ("OnTriggerEnter2D", ball.GetComponent<Collider2D> ());
		Assert.True (goal.collisionAudio.isPlaying);
		Program.Frame ();
		Assert.True (goal.sucessfullPanel.activeSelf);
		Assert.True (goal.sucessfullAnimation.GetBool ("Test"));
		Assert.True (goal.sucessfullAudio.isPlaying);
		Assert.Equal (1, PlayerPrefs.GetInt ("2"));
		Program.Frame ();
		// Three frames have passed but only two 0.25 s steps came off, so one of the last two
		// frames leaves the time as it was.
		Assert.Equal ("29.50", goal.timeTextFirst.text);
		goal.nextLevelButton ();
		Program.Frame ();
		Assert.Equal<object> ("2", Program.scene);
	}

	[Fact]
	public void LosingSixBallsFailsTheLevelAndEachLossCountsOnce () {
		var goal = Level ();
		Program.Hit (goal.ball_1, "Spike");
		Program.Run (1);
		// Four frames after one loss: nine balls left, shown as "9/10" and "9".
		Assert.Equal ("9/10", goal.ballTextSecond.text);
		Assert.Equal ("9", goal.ballTextFirst.text);
		foreach (var ball in new [] { goal.ball_2, goal.ball_3, goal.ball_4, goal.ball_5 })
			Program.Hit (ball, "Spike");
		Program.Run (2);
		// Five losses still leave the level running; the sixth, with four balls left, fails it.
		Assert.False (goal.restartPanel.activeSelf);
		Program.Hit (goal.ball_6, "Spike");
		Program.Run (0.5f);
		Assert.True (goal.restartPanel.activeSelf);
		Assert.True (goal.restartAnimation.GetBool ("Test"));
		Assert.Equal ("4/10", goal.ballTextSecond.text);
		var time = goal.timeTextFirst.text;
		// After the failure the clock is expected to stand still.
		Program.Run (1);
		Assert.Equal (time, goal.timeTextFirst.text);
	}

	[Fact]
	public void TimeRunningOutShowsTheRestartPanelAndALateWinIsWrittenOnce () {
		var goal = Level ();
		// 119 frames take off 29.75 s, leaving 0.25 s; the next frame runs the clock out.
		Program.Run (29.75f);
		Assert.False (goal.restartPanel.activeSelf);
		Program.Frame ();
		Assert.True (goal.restartPanel.activeSelf);
		Assert.True (goal.restartAnimation.GetBool ("Test"));
		Assert.True (goal.timeTextFirst == null);
		foreach (var ball in new [] { goal.ball_1, goal.ball_2, goal.ball_3, goal.ball_4, goal.ball_5 })
			goal.gameObject.SendMessage ("OnTriggerEnter2D", ball.GetComponent<Collider2D> ());
		// Goals scored after the time ran out still unlock level 2, and only once: after
		// DeleteAll, another frame writes nothing.
		Program.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("2"));
		PlayerPrefs.DeleteAll ();
		Program.Frame ();
		Assert.Equal (0, PlayerPrefs.GetInt ("2"));
	}

	[Fact]
	public void BallOnASpikeIsLostWithItsParticlesAndSound () {
		var goal = Level ();
		var ball = goal.ball_3;
		var script = ball.GetComponent<BallDestroyScript> ();
		// The particle copy is expected where the ball was, at (1, 2).
		ball.transform.position = new Vector3 (1, 2, 0);
		Program.Hit (ball, "Spike");
		// Destroy takes effect at once in the engine under stubs, so the field already compares
		// equal to null.
		Assert.True (goal.ball_3 == null);
		var particles = GameObject.Find ("Particles(Clone)");
		Assert.Equal (1, particles.transform.position.x);
		Assert.Equal (2, particles.transform.position.y);
		Assert.True (script.audioDestroyBall.isPlaying);
	}

	[Fact]
	public void WhatIsNotASpikeOrLauncherOrBallChangesNothing () {
		var goal = Level ();
		// The launcher is not a spike, so the ball survives; a spike entering the goal scores
		// nothing, and a spike in the ball's trigger neither pushes nor turns it.
		Program.Hit (goal.ball_1, "Launcher");
		Assert.True (goal.ball_1 != null);
		var spike = GameObject.Find ("Spike").GetComponent<Collider2D> ();
		goal.gameObject.SendMessage ("OnTriggerEnter2D", spike);
		Assert.Equal (0, goal.score);
		goal.ball_1.SendMessage ("OnTriggerStay2D", spike);
		Assert.Equal (0, goal.ball_1.GetComponent<Rigidbody2D> ().totalForce.y);
		Assert.Equal (Quaternion.identity, goal.ball_1.transform.rotation);
	}

	[Fact]
	public void ClickedBlockIsRemoved () {
		Level ();
		GameObject.Find ("Block").SendMessage ("OnMouseDown");
		Assert.Null (GameObject.Find ("Block"));
	}

	[Fact]
	public void WallIsUpOnlyWhileTheButtonIsHeld () {
		Level ();
		var wall = Object.FindObjectOfType<WallScript> ().objectCollider;
		Input.MouseButton (true);
		Program.Frame ();
		Program.Frame ();
		// Two frames after the press the wall is up; it goes down in the frame the button is
		// released.
		Assert.True (wall.activeSelf);
		Input.MouseButton (false);
		Program.Frame ();
		Assert.False (wall.activeSelf);
	}

	[Fact]
	public void LauncherTurnsAndPushesTheBall () {
		var ball = Level ().ball_1;
		var launcher = GameObject.Find ("Launcher");
		ball.SendMessage ("OnTriggerStay2D", launcher.GetComponent<Collider2D> ());
		Assert.Equal (launcher.transform.rotation, ball.transform.rotation);
		var force = ball.GetComponent<Rigidbody2D> ().totalForce;
		// Precision 3 compares to three decimals; the 90° launcher turns the push to (-50, 0)
		// within float rounding of sin and cos.
		Assert.Equal (-50, force.x, 3);
		Assert.Equal (0, force.y, 3);
	}

	[Fact]
	public void PauseStopsTheTimeAndLevelsButtonOpensTheLevelSelect () {
		Level ();
		var pause = Object.FindObjectOfType<SceneManagerScript> ();
		pause.pauseButton ();
		Assert.Equal (0, Time.timeScale);
		Assert.True (pause.pausePanel.activeSelf);
		pause.closePauseButton ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (pause.pausePanel.activeSelf);
		pause.levelsButton ();
		// Two frames keep level "1"; the third loads the level select.
		Program.Run (0.5f);
		Assert.Equal<object> ("1", Program.scene);
		Program.Frame ();
		Assert.Equal<object> (2, Program.scene);
	}

	[Fact]
	public void ClockStandsStillWhilePausedAndLevelsButtonStillWorks () {
		var goal = Level ();
		Program.Frame ();
		var pause = Object.FindObjectOfType<SceneManagerScript> ();
		pause.pauseButton ();
		// Eight paused frames leave the time at 29.75, yet the levels button still loads index 2
		// within four frames.
		Program.Run (2);
		Assert.Equal ("29.75", goal.timeTextFirst.text);
		pause.levelsButton ();
		Program.Run (1);
		Assert.Equal<object> (2, Program.scene);
	}

	[Fact]
	public void RestartLoadsTheLevelEvenWhenPaused () {
		var goal = Level ();
		Object.FindObjectOfType<SceneManagerScript> ().pauseButton ();
		Object.FindObjectOfType<LevelScript> ().levelNameButton ();
		Assert.Equal (1, Time.timeScale);
		// Restart resets the time scale; five frames keep the old level, and the sixth rebuilds
		// level "1", so the old goal reference compares equal to null.
		Program.Run (1.25f);
		Assert.True (goal != null);
		Program.Frame ();
		Assert.True (goal == null);
		Assert.Equal<object> ("1", Program.scene);
	}

	[Fact]
	public void NextLevelButtonLoadsTheNextLevelAndWritesItsKeys () {
		Level ();
		var nextLevel = Object.FindObjectOfType<NextLevel> ();
		nextLevel.nextLevelButton ();
		// Pressed twice; the load still comes on the sixth frame, and both keys for level 2 are
		// written.
		nextLevel.nextLevelButton ();
		Program.Run (1.25f);
		Assert.Equal<object> ("1", Program.scene);
		Program.Frame ();
		Assert.Equal<object> ("2", Program.scene);
		Assert.Equal (3, PlayerPrefs.GetInt ("noNextLevel2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("2"));
	}

	[Fact]
	public void HintButtonOpensItsLevelsVideo () {
		Level ();
		Object.FindObjectOfType<PodpowedzScript> ().level_1 ();
		Assert.Equal ("https://video.example/watch/level-1", Application.openedURL);
	}

	[Fact]
	public void StartPlaysThroughToTheUnlockedSecondLevel () {
		Program.Main ();
		Assert.Equal<object> ("2", Program.scene);
		Assert.Equal (1, PlayerPrefs.GetInt ("2"));
	}
}
