/*
 * A level-select button that is shown unlocked when PlayerPrefs key nameLoadLevel holds 1 or key
 * noNextLevel holds 3. These are the values that a win and NextLevel write. Pressing an unlocked
 * button starts the background animation and loads the level 2.5 seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelLoadScript : MonoBehaviour {

	private float timer;
	private bool count;

	public string nameLoadLevel;

	public AudioSource audioButton;

	public GameObject okay;
	public GameObject nokay;

	public GameObject background;
	public Animator animationBackground;

	public string noNextLevel;

	void Start () {

		// Key "1" is always written as 1, so a button whose nameLoadLevel is "1" is always open.
		PlayerPrefs.SetInt ("1", 1);

		animationBackground = background.GetComponent<Animator> ();

		// GetInt returns 0 for a key never set, so such a level stays locked.
		if (PlayerPrefs.GetInt (nameLoadLevel) == 1) {

			okay.SetActive (true);
			nokay.SetActive (false);
		}

		if (PlayerPrefs.GetInt (noNextLevel) == 3) {
			okay.SetActive (true);
			nokay.SetActive (false);
		}

	}

	void Update () {

		if (count) {

			timer += Time.deltaTime;

			if (timer >= 2.5f) {
				
				SceneManager.LoadScene (nameLoadLevel);
				
			}
		}
	}

	public void loadLevelButton(){

		// Both checks can pass; the second then only repeats the same steps.
		if (PlayerPrefs.GetInt (nameLoadLevel) == 1) {
			animationBackground.SetBool ("Test2", true);
			count = true;
			audioButton.Play ();
		}

		if (PlayerPrefs.GetInt (noNextLevel) == 3) {
			animationBackground.SetBool ("Test2", true);
			count = true;
			audioButton.Play ();
		}

	}

}
