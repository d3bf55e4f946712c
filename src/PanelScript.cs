/*
 * Swaps between two pages: przódButton hides the first panel and background and shows the second,
 * tyłButton does the reverse, and both play the click sound.
 */
using UnityEngine;

public class PanelScript : MonoBehaviour {

	public GameObject panelFirst;
	public GameObject backGroundFirst;

	public GameObject panelSecond;
	public GameObject backGroundSecond;

	public AudioSource audioButton;

	void Start () {

	}

	void Update () {

	}

	public void przódButton(){

		panelFirst.SetActive (false);
		backGroundFirst.SetActive (false);

		panelSecond.SetActive (true);
		backGroundSecond.SetActive (true);

		audioButton.Play ();

	}

	public void tyłButton(){

		panelFirst.SetActive (true);
		backGroundFirst.SetActive (true);

		panelSecond.SetActive (false);
		backGroundSecond.SetActive (false);

		audioButton.Play ();

	}

}
