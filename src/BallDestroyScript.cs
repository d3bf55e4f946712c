/*
 * When this object hits a collider tagged "Kolec", it spawns the particles prefab at its position,
 * destroys itself and plays the destroy sound.
 */
using UnityEngine;

public class BallDestroyScript : MonoBehaviour {

	public AudioSource audioDestroyBall;
	public GameObject particles;

	void OnCollisionEnter2D (Collision2D other) {

		if (other.transform.tag == "Kolec") {

			Instantiate (particles, gameObject.transform.position, Quaternion.identity);
			Destroy (gameObject);

			audioDestroyBall.Play();

		}

	}

}
