using System;

using UnityEngine;
[Serializable]
public class WrzutniaScript : MonoBehaviour {
	public WrzutniaScript () {
	}
	
	public virtual void OnTriggerStay2D (Collider2D collider) {
		if (collider.gameObject.tag == "Wyrzutnia") {
			// Copying the launcher's rotation every step keeps the object aligned, so the relative
			// force below pushes along the launcher's direction.
			this.gameObject.transform.rotation = collider.transform.rotation;
			(this.gameObject.GetComponent<Rigidbody2D> () as Rigidbody2D).AddRelativeForce (new Vector2 (0, 50));
		}
	}
	
	public virtual void Main () {
	}
}
