/*
 * Drives the main menu. The levels button loads build scene 2 and turbOffHelpButton loads build
 * scene 1; both play the background animation and wait 2.5 seconds. Other buttons open the help
 * panel, open external pages or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour {

	private float timer;
	private bool count;
	private bool sprawdzenie;

	public GameObject helpPanel;

	public AudioSource buttonAudio;

	public Animator helpPanelAnimator;

	public GameObject backGroundSecond;
	public Animator backGroundSecondAnim;

	void Start () {

		helpPanelAnimator = helpPanel.GetComponent<Animator> ();
		backGroundSecondAnim = backGroundSecond.GetComponent<Animator> ();

	}

	void Update () {

		if (count) {

			timer += Time.deltaTime;

			if (timer >= 2.5) {

				SceneManager.LoadScene (2);

			}
		}

		// Both branches add to the same timer, so if both flags are set it gains two deltaTimes
		// per frame.
		if (sprawdzenie) {

			timer += Time.deltaTime;

			if (timer >= 2.5) {

				SceneManager.LoadScene (1);

			}
		}

	}

	public void levelsButton(){

		count = true;
		backGroundSecondAnim.SetBool ("Test2", true);
		buttonAudio.Play ();

	}

	/// <summary>
	/// Only sets the help panel animator's "Test" bool; nothing here clears it.
	/// </summary>
	public void helpButton(){

		helpPanelAnimator.SetBool ("Test", true);
		buttonAudio.Play ();

	}

	public void turbOffHelpButton(){
		
		sprawdzenie = true;
		backGroundSecondAnim.SetBool ("Test2", true);
		buttonAudio.Play ();

	}

	public void facebookButoon(){

		Application.OpenURL ("https://social.example/studio/");

	}

	public void youtubeButton(){

		Application.OpenURL ("https://video.example/channel/studio");

	}

	public void website(){

		Application.OpenURL ("https://store.example/developer/studio");

	}

	/// <summary>
	/// Application.Quit is ignored in the Editor.
	/// </summary>
	public void exitButton(){

		Application.Quit ();

	}

}
