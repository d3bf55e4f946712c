/*
 * While overlapping a "Wyrzutnia"-tagged trigger, this object copies the trigger's rotation and is
 * pushed along its local up axis each physics step.
 */
using UnityEngine;

public class WrzutniaScript : MonoBehaviour {
	
	public virtual void OnTriggerStay2D (Collider2D collider) {
		if (collider.gameObject.tag == "Wyrzutnia") {
			// Rotation is copied first, so the relative force below follows the trigger's up
			// direction.
			gameObject.transform.rotation = collider.transform.rotation;
			gameObject.GetComponent<Rigidbody2D> ().AddRelativeForce (new Vector2 (0, 50));
		}
	}
}
