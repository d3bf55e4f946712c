/*
 * Moves on to the next level. The button shows the background animation and sets timeScale to 1.
 * After 1.5 seconds the script loads scene nextLevelLoad and writes the two PlayerPrefs keys that
 * LevelLoadScript reads to unlock buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLevel : MonoBehaviour {

	public string nextLevelLoad;
	private bool gamePaused = true;

	public AudioSource audio;

	private bool sprawdzanie;
	private float timer;

	public GameObject background;
	public Animator animatorBackground;

	public string noNextLevel;

	void Update () {

		if (sprawdzanie) {

			timer += Time.deltaTime;

			if (timer >= 1.5) {

				// LoadScene finishes in a later frame, so both SetInt calls below still run.
				SceneManager.LoadScene (nextLevelLoad);

				PlayerPrefs.SetInt (noNextLevel, 3);

				PlayerPrefs.SetInt (nextLevelLoad, 1);

			}
		}
				
	}

	void Start () {

		animatorBackground = background.GetComponent<Animator> ();

	}

	public void nextLevelButton(){

		// A second press while the scene loads would stop the time and with it the timer.
		if (sprawdzanie)
			return;

		sprawdzanie = true;

		audio.Play ();

		background.SetActive (true);
		animatorBackground.SetBool ("Test2", true);

		// gamePaused starts true, so the first press sets timeScale to 1 and lets the scaled timer
		// run.
		if (gamePaused) {
			Time.timeScale = 1;
			gamePaused = false;
		}

		else {
			Time.timeScale = 0;
			gamePaused = true;
		} 

	}

}
