/*
 * Handles the in-level pause menu and the return to level select. pauseButton and closePauseButton
 * show or hide the pause panel and flip timeScale between 0 and 1. levelsButton restores normal
 * time and loads build scene 2 after 0.75 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneManagerScript : MonoBehaviour {

	/// <summary>
	/// Starts false, so pause then close gives timeScale 0 and then 1.
	/// </summary>
	bool gamePaused;

	public GameObject pausePanel;
	public GameObject helpPanel;

	public GameObject buttonImage;

	public AudioSource audioButton;

	private bool count;
	private float timer;

	void Update () {

		if (count) {

			timer += Time.deltaTime;

			// The timer uses scaled time; levelsButton sets timeScale back to 1 so it advances.
			if (timer >= 0.75) {

				SceneManager.LoadScene (2);

			}

		}

	}
	
	public void pauseButton() {

		pausePanel.SetActive (true);
		buttonImage.SetActive (false);
		audioButton.Play ();

		// Both buttons flip the same flag instead of setting a fixed value, so they stay in step
		// only when called alternately.
		if (gamePaused) {
			Time.timeScale = 1;
			gamePaused = false;
		}

		else {
			Time.timeScale = 0;
			gamePaused = true;
		} 
	}

	public void closePauseButton() {
		
		pausePanel.SetActive (false);
		buttonImage.SetActive (true);
		audioButton.Play ();

		if (gamePaused) {
			Time.timeScale = 1;
			gamePaused = false;
		}

		else {
			Time.timeScale = 0;
			gamePaused = true;
		} 
	}

	public void levelsButton(){

		count = true;
		audioButton.Play ();

		Time.timeScale = 1;

	}

}
