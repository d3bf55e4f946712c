/*
 * Loads build scene 1 once one second of scaled time has passed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroScript : MonoBehaviour {

	private float timer;

	void Update () {

		timer += Time.deltaTime;

		if (timer >= 1) {

			SceneManager.LoadScene (1);

		}
	}
}
