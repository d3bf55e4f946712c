/*
 * Runs one level round. A countdown from timeAmt drives a fill image and two time labels, a
 * trigger on this object adds Player-tagged arrivals to score, and Update watches ten ball
 * references to count losses. A score of five wins. The round is lost when the countdown runs out
 * or balls falls to four. Each outcome shows its panel, hides the pause panel and sets the "Test"
 * bool on the panel's animator. The finished flag is set by a win or by losing balls; it stops the
 * countdown and blocks a second win.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BallManagerScript : MonoBehaviour {

	[Header ("Information:")]
	public string nextLevelLoad;
	/// <summary>
	/// Starting time in seconds and the divisor for the fill amount; a value of zero or less ends
	/// the round in the first frame.
	/// </summary>
	public float timeAmt;
	public float score;

	[Header ("GameObject:")]
	public GameObject pauzePanel;
	public GameObject restartPanel;
	public GameObject sucessfullPanel;
	public GameObject picture;
	public Image pictureCount;
	public GameObject pictureBalls;
	public Image pictureBall;

	[Header ("Text:")]
	public Text timeTextFirst;
	public Text timeTextSecond;
	public Text ballTextFirst;
	public Text ballTextSecond;

	[Header ("Balls:")]
	public GameObject ball_1;
	public GameObject ball_2;
	public GameObject ball_3;
	public GameObject ball_4;
	public GameObject ball_5;
	public GameObject ball_6;
	public GameObject ball_7;
	public GameObject ball_8;
	public GameObject ball_9;
	public GameObject ball_10;

	[Header ("Animations:")]
	public Animator restartAnimation;
	public Animator sucessfullAnimation;

	[Header ("Audio:")]
	public AudioSource sucessfullAudio;
	public AudioSource restartAudio;
	public AudioSource collisionAudio;

	float time;
	bool finished = false;

	/// <summary>
	/// Balls still in play, starting at ten and lowered by one for each ball reference found
	/// destroyed.
	/// </summary>
	public float balls = 10;

	/// <summary>
	/// One flag per ball, cleared once that ball's loss is counted so the same ball is never
	/// counted twice.
	/// </summary>
	private bool verification_1 = true;
	private bool verification_2 = true;
	private bool verification_3 = true;
	private bool verification_4 = true;
	private bool verification_5 = true;
	private bool verification_6 = true;	
	private bool verification_7 = true;
	private bool verification_8 = true;
	private bool verification_9 = true;
	private bool verification_10 = true;

	void Start () {

		time = timeAmt;
		// These lookups replace any Inspector values, so picture, pictureBalls and both panels
		// must carry an Image or Animator component.
		pictureCount = picture.GetComponent<Image> ();
		pictureBall = pictureBalls.GetComponent<Image> ();

		restartAnimation = restartPanel.GetComponent<Animator> ();
		sucessfullAnimation = sucessfullPanel.GetComponent<Animator> ();

	}

	void Update () {

		if (time > 0) {
			if (finished)
				return;
			time -= Time.deltaTime;
			// For example, with timeAmt 60 and 15 seconds left the fill is 0.25.
			pictureCount.fillAmount = time / timeAmt;
			timeTextFirst.text = time.ToString ("F");
			timeTextSecond.text = time.ToString ("F");
		}
		// Not guarded by finished, so this runs every frame once time reaches zero.
		if (time <= 0) 
		{

			restartPanel.SetActive (true);
			pauzePanel.SetActive (false);

			restartAnimation.SetBool ("Test", true);

			Destroy (timeTextFirst);

		}

		// Five balls in the goal win, once. Setting key nextLevelLoad to 1 is what LevelLoadScript
		// checks to unlock that level.
		if (score >= 5 && !finished) 
		{

			sucessfullPanel.SetActive (true);
			pauzePanel.SetActive (false);

			finished = true;
			sucessfullAudio.Play ();

			sucessfullAnimation.SetBool ("Test", true);

			PlayerPrefs.SetInt (nextLevelLoad, 1);

		}

		// A destroyed GameObject compares equal to null in Unity. Each check returns after
		// counting, so at most one loss is counted per frame and the loss check and labels wait
		// for the next frame; if two balls vanish together, balls goes from 10 to 9 in one frame
		// and to 8 in the next.
		if (ball_1 == null && verification_1) 
		{
			balls -= 1;
			verification_1 = false;

			return;
		}

		if (ball_2 == null && verification_2) 
		{

			balls -= 1;
			verification_2 = false;

			return;
		}

		if (ball_3 == null && verification_3) 
		{

			balls -= 1;
			verification_3 = false;

			return;
		}

		if (ball_4 == null && verification_4) 
		{
			balls -= 1;
			verification_4 = false;

			return;

		}

		if (ball_5 == null && verification_5) 
		{

			balls -= 1;
			verification_5 = false;

			return;

		}

		if (ball_6 == null && verification_6) 
		{

			balls -= 1;
			verification_6 = false;
			return;

		}

		if (ball_7 == null && verification_7) 
		{

			balls -= 1;
			verification_7 = false;
			return;

		}

		if (ball_8 == null && verification_8) 
		{

			balls -= 1;
			verification_8 = false;
			return;

		}

		if (ball_9 == null && verification_9) 
		{

			balls -= 1;
			verification_9 = false;
			return;

		}

		if (ball_10 == null && verification_10) 
		{

			balls -= 1;
			verification_10 = false;
			return;

		}

		// Four or fewer left means six of the ten balls are gone.
		if (balls <= 4) 
		{
			
			restartPanel.SetActive (true);
			restartAnimation.SetBool ("Test", true);
			pauzePanel.SetActive (false);

			finished = true;

		}

		ballTextFirst.text = balls + "";
		ballTextSecond.text = balls + "/10";

	}

	void OnTriggerEnter2D (Collider2D other) {

		if(other.transform.tag == "Player")
		{

			// Every entry counts, so a ball that leaves and re-enters the trigger adds again.
			score += 1;
			collisionAudio.Play ();

		}

	}

	public void nextLevelButton(){

		// The same string names the scene to load and the PlayerPrefs key written on a win.
		SceneManager.LoadScene (nextLevelLoad);

	}

}
