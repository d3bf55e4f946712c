// The start: does the engine's part for the game's scripts on the stand-in (stubs/UnityEngine).
// It builds each scene in code as the Inspector would wire it, runs the frames, hands the scripts
// the player's clicks and the physics events, and plays one path through the game.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Program {

	/// <summary>
	/// Run (1) is four frames and Run (2.5) ten; 0.25 adds up in float without drift.
	/// </summary>
	public const float frameTime = 0.25f;
	/// <summary>
	/// A boxed int build index or a string level name, as passed to Load.
	/// </summary>
	public static object scene;

	/// <summary>
	/// One component per object; the component is returned, so callers reach the object through its
	/// gameObject field.
	/// </summary>
	static T Add<T> (string name, bool active = true) where T : Component, new () {
		var gameObject = new GameObject (name);
		gameObject.SetActive (active);
		return gameObject.AddComponent<T> ();
	}

	// Build index 0.
	public static void Intro () {
		Add<IntroScript> ("Intro");
	}

	// Build index 1.
	public static void Menu () {
		var menu = Add<MenuScript> ("Menu");
		menu.helpPanel = Add<Animator> ("Help panel").gameObject;
		menu.backGroundSecond = Add<Animator> ("Second background").gameObject;
		menu.buttonAudio = Add<AudioSource> ("Button sound");
	}

	// Build index 2.
	public static void LevelSelect () {
		var pages = Add<PanelScript> ("Pages");
		pages.panelFirst = Add<Image> ("First page").gameObject;
		pages.backGroundFirst = Add<Image> ("First background").gameObject;
		// The second page and its background start inactive; the page test expects the forward
		// button to swap them with the first pair.
		pages.panelSecond = Add<Image> ("Second page", false).gameObject;
		pages.backGroundSecond = Add<Image> ("Second background", false).gameObject;
		pages.audioButton = Add<AudioSource> ("Button sound");
		var background = Add<Animator> ("Background").gameObject;
		foreach (var level in new [] { "1", "2" }) {
			var button = Add<LevelLoadScript> ("Level " + level + " button");
			button.nameLoadLevel = level;
			button.audioButton = pages.audioButton;
			button.okay = Add<Image> ("Level " + level + " okay", false).gameObject;
			button.nokay = Add<Image> ("Level " + level + " nokay").gameObject;
			button.background = background;
			// The keys are "noNextLevel1" and "noNextLevel2"; a level select test unlocks level 2
			// with the latter set to 3.
			button.noNextLevel = "noNextLevel" + level;
		}
	}

	// A level: a scene named by its number.
	public static void Level (string name) {
		// Level "1" gives "2"; a name that is not an integer string makes int.Parse throw.
		var next = (int.Parse (name) + 1).ToString ();
		var goal = Add<BallManagerScript> ("Goal");
		goal.nextLevelLoad = next;
		// The tests expect "29.75" after one 0.25 s frame.
		goal.timeAmt = 30;
		goal.pauzePanel = Add<Image> ("Pause panel", false).gameObject;
		goal.restartPanel = Add<Animator> ("Restart panel", false).gameObject;
		goal.sucessfullPanel = Add<Animator> ("Win panel", false).gameObject;
		goal.picture = Add<Image> ("Time picture").gameObject;
		goal.pictureBalls = Add<Image> ("Balls picture").gameObject;
		goal.timeTextFirst = Add<Text> ("Time");
		goal.timeTextSecond = Add<Text> ("Time 2");
		goal.ballTextFirst = Add<Text> ("Balls");
		goal.ballTextSecond = Add<Text> ("Balls 2");
		goal.sucessfullAudio = Add<AudioSource> ("Win sound");
		goal.restartAudio = Add<AudioSource> ("Restart sound");
		goal.collisionAudio = Add<AudioSource> ("Goal sound");
		var ballSound = Add<AudioSource> ("Ball sound");
		var particles = new GameObject ("Particles");
		for (int i = 1; i <= 10; i++) {
			var ball = Add<Rigidbody2D> ("Ball " + i).gameObject;
			ball.tag = "Player";
			ball.AddComponent<Collider2D> ();
			var destroy = ball.AddComponent<BallDestroyScript> ();
			destroy.audioDestroyBall = ballSound;
			destroy.particles = particles;
			ball.AddComponent<WrzutniaScript> ();
			// Fills the public fields ball_1 to ball_10; a missing one makes GetField return null
			// and SetValue throw.
			typeof (BallManagerScript).GetField ("ball_" + i).SetValue (goal, ball);
		}
		Add<Collider2D> ("Spike").gameObject.tag = "Kolec";
		var launcher = Add<Collider2D> ("Launcher").gameObject;
		launcher.tag = "Wyrzutnia";
		// (0, 0, sin 45°, cos 45°) is a 90° turn about z; AddRelativeForce reads it back as
		// 2·atan2(z, w) = π/2.
		launcher.transform.rotation = new Quaternion (0, 0, (float) Math.Sin (Math.PI / 4), (float) Math.Cos (Math.PI / 4));
		Add<WallScript> ("Wall").objectCollider = Add<Collider2D> ("Drawn wall", false).gameObject;
		Add<DestroyObjectScript> ("Block").gameObject.AddComponent<Collider2D> ();
		var buttonSound = Add<AudioSource> ("Button sound");
		var help = Add<HelpPanelScript> ("Help button");
		help.helpPanel = Add<Animator> ("Help panel").gameObject;
		var pause = Add<SceneManagerScript> ("Pause button");
		pause.pausePanel = goal.pauzePanel;
		pause.helpPanel = help.helpPanel;
		pause.buttonImage = Add<Image> ("Pause button image").gameObject;
		pause.audioButton = buttonSound;
		var background = Add<Animator> ("Background", false).gameObject;
		var restart = Add<LevelScript> ("Restart button");
		restart.levelName = name;
		restart.audioButton = buttonSound;
		restart.background = background;
		var nextLevel = Add<NextLevel> ("Next level button");
		nextLevel.nextLevelLoad = next;
		nextLevel.audio = buttonSound;
		nextLevel.background = background;
		// Built from the next level, so level "1" writes the key "noNextLevel2".
		nextLevel.noNextLevel = "noNextLevel" + next;
		Add<PodpowedzScript> ("Hint button");
	}

	// Builds the scene in place of the current one and starts its scripts.
	public static void Load (object name) {
		// FindObjectsOfType returns an array, so removing objects from the scene list inside the
		// loop does not disturb it; old references then compare equal to null.
		foreach (var gameObject in Object.FindObjectsOfType<GameObject> (true))
			Object.Destroy (gameObject);
		// Without this, Frame would load the same scene again on every following frame.
		SceneManager.requested = null;
		scene = name;
		// Boxed 0, 1 and 2 match their cases; a string goes to Level, and any other int fails the
		// string cast there.
		switch (name) {
			case 0: Intro (); break;
			case 1: Menu (); break;
			case 2: LevelSelect (); break;
			default: Level ((string) name); break;
		}
		// Sent after the whole scene is built, so every wired field is set when Start runs;
		// inactive objects get it too.
		foreach (var gameObject in Object.FindObjectsOfType<GameObject> (true))
			gameObject.SendMessage ("Start");
	}

	// One frame: Update on the scripts of the active objects, then the scene that was asked for.
	public static void Frame () {
		Time.unscaledDeltaTime = frameTime;
		foreach (var gameObject in Object.FindObjectsOfType<GameObject> ())
			gameObject.SendMessage ("Update");
		// Raised after the Updates, so a press recorded before Frame is seen by GetMouseButtonDown
		// in this frame only: recorded at count 5, it matches during frame 5, not frame 6.
		Time.frameCount++;
		if (SceneManager.requested != null)
			Load (SceneManager.requested);
	}

	public static void Run (float seconds) {
		// Stops early once Application.Quit has been called.
		for (float time = 0; time < seconds && !Application.quitRequested; time += frameTime)
			Frame ();
	}

	public static LevelLoadScript LevelButton (string level) {
		// First throws when no active button has that level name.
		return Object.FindObjectsOfType<LevelLoadScript> ().First (b => b.nameLoadLevel == level);
	}

	// The ball runs into the object of that name.
	public static void Hit (GameObject ball, string name) {
		// Find sees active objects only, so an unknown or inactive name throws here.
		ball.SendMessage ("OnCollisionEnter2D", new Collision2D { transform = GameObject.Find (name).transform });
	}

	static void Show (string step) {
		Console.WriteLine ("== " + step + " | scene " + (scene is string ? "level \"" + scene + "\"" : "index " + scene));
		foreach (var text in Object.FindObjectsOfType<Text> ())
			Console.WriteLine ("   " + text.gameObject.name + ": " + text.text);
		// A panel with an animator is up once its "Test" animation runs.
		var shown = Object.FindObjectsOfType<GameObject> ().Where (g => new [] { "panel", "page", "okay", "wall" }.Any (g.name.EndsWith)
			&& (g.GetComponent<Animator> () == null || g.GetComponent<Animator> ().GetBool ("Test")));
		Console.WriteLine ("   up: " + string.Join (", ", shown.Select (g => g.name)));
		// A missing key gives 0, so level 2 reads as locked until "2" is set to 1.
		Console.WriteLine ("   level 2 unlocked: " + (PlayerPrefs.GetInt ("2") == 1));
	}

	public static void Main () {
		Load (0);
		Show ("intro");
		Run (1);
		Show ("after 1 s");
		Object.FindObjectOfType<MenuScript> ().levelsButton ();
		Run (2.5f);
		Show ("Levels");
		// Prefs start empty, so level 2 is locked and the scene stays the level select.
		LevelButton ("2").loadLevelButton ();
		Run (2.5f);
		Show ("level 2 pressed: locked");
		LevelButton ("1").loadLevelButton ();
		Run (2.5f);
		Show ("level 1 pressed");
		Input.MouseButton (true);
		Frame ();
		Show ("mouse held");
		Input.MouseButton (false);
		Frame ();
		Show ("mouse let go");
		GameObject.Find ("Block").SendMessage ("OnMouseDown");
		Console.WriteLine ("block clicked, still there: " + (GameObject.Find ("Block") != null));
		var goal = Object.FindObjectOfType<BallManagerScript> ();
		var launcher = GameObject.Find ("Launcher").GetComponent<Collider2D> ();
		// The launcher's 90° turn is expected to show as a push of (-50.0, 0.0).
		foreach (var ball in new [] { goal.ball_1, goal.ball_2 }) {
			ball.SendMessage ("OnTriggerStay2D", launcher);
			var force = ball.GetComponent<Rigidbody2D> ().totalForce;
			Console.WriteLine (ball.name + " in the launcher, pushed by (" + force.x.ToString ("F1") + ", " + force.y.ToString ("F1") + ")");
		}
		Hit (goal.ball_3, "Spike");
		Run (1);
		Show ("ball 3 hit the spike");
		// Ball 3 is gone, so five other balls score; the win is expected on the next frame.
		foreach (var ball in new [] { goal.ball_1, goal.ball_2, goal.ball_4, goal.ball_5, goal.ball_6 })
			goal.gameObject.SendMessage ("OnTriggerEnter2D", ball.GetComponent<Collider2D> ());
		Frame ();
		Show ("five balls in the goal");
		Object.FindObjectOfType<NextLevel> ().nextLevelButton ();
		// Seven frames; the next-level test expects the load on the sixth.
		Run (1.75f);
		Show ("next level");
	}
}
