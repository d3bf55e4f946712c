/*
 * A button that plays the background animation, shows the background, restores normal time and
 * loads scene levelName 1.5 seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelScript : MonoBehaviour {

	public string levelName;
	public AudioSource audioButton;

	private float timer;
	private bool count;

	public GameObject background;
	public Animator animatorBackground;

	void Start () {
		
		animatorBackground = background.GetComponent<Animator> ();

	}

	void Update () {

		if (count) {

			timer += Time.deltaTime;

			if (timer >= 1.5) {

				SceneManager.LoadScene (levelName);

			}
		}
	}

	public void levelNameButton(){
		animatorBackground.SetBool ("Test2", true);
		count = true;
		background.SetActive (true);
		audioButton.Play ();

		// The timer adds scaled deltaTime, so it would not advance if the game were left paused at
		// timeScale 0.
		Time.timeScale = 1;
	}

}
