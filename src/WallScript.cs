/*
 * Keeps objectCollider active only while the left mouse button is held: it is switched on in the
 * press frame and off in the release frame.
 */
using UnityEngine;

public class WallScript : MonoBehaviour {

	public GameObject objectCollider;

	void Update () {

		if (Input.GetMouseButtonDown (0)) {
			objectCollider.SetActive (true);
		}

		if (Input.GetMouseButtonUp (0)) {
			objectCollider.SetActive (false);
		}
	}
}
