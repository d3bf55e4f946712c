/*
 * On the help button, sets timeScale back to 1 and sets the "Test" bool on the help panel's
 * animator, which Start fetches.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpPanelScript : MonoBehaviour {

	public GameObject helpPanel;
	public Animator helpPanelAnimator;

	void Start () {

		helpPanelAnimator = helpPanel.GetComponent<Animator> ();

	}

	void Update () {
		
	}

	public void helpPanelButton(){

		Time.timeScale = 1;
		helpPanelAnimator.SetBool ("Test", true);

	}

}
