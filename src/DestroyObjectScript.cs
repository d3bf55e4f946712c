/*
 * Destroys this object when it is clicked; OnMouseDown needs a collider on it.
 */
using UnityEngine;

public class DestroyObjectScript : MonoBehaviour {

	void OnMouseDown(){

		Destroy (gameObject);

	}
 }
