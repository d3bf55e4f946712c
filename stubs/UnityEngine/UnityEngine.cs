// A plain stand-in for the Unity engine, not the engine: it holds only the members that the game's
// scripts call, and the few that the host (example/) and the tests use to drive and read it.
// No rendering, sound or physics simulation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;
		bool destroyed;

		// The live objects of the current scene.
		internal static List<GameObject> scene = new List<GameObject> ();

		static bool Alive (Object obj) {
			return (object) obj != null && !obj.destroyed;
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			if (!Alive (a) || !Alive (b))
				return !Alive (a) && !Alive (b);
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return this == other as Object;
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		/// <summary>
		/// Takes effect at once here, while Unity delays destruction to the end of the current
		/// frame; so an object is gone from Find and compares equal to null right after this call.
		/// </summary>
		public static void Destroy (Object obj) {
			obj.destroyed = true;
			if (obj is GameObject gameObject) {
				foreach (var component in gameObject.components)
					component.destroyed = true;
				scene.Remove (gameObject);
			} else {
				((Component) obj).gameObject.components.Remove ((Component) obj);
			}
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var copy = new GameObject (original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in original.components) {
				var part = (Component) component.MemberwiseClone ();
				part.gameObject = copy;
				copy.components.Add (part);
			}
			return copy;
		}

		public static T[] FindObjectsOfType<T> (bool includeInactive = false) where T : Object {
			return scene.Where (g => includeInactive || g.activeSelf).SelectMany (g => g.components.Prepend<Object> (g)).OfType<T> ().ToArray ();
		}

		public static T FindObjectOfType<T> () where T : Object {
			return FindObjectsOfType<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add (this);
		}

		public static GameObject Find (string name) {
			return FindObjectsOfType<GameObject> ().FirstOrDefault (g => g.name == name);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		// Calls the named method, public or private, on each script of this object.
		public void SendMessage (string methodName, object value = null) {
			// Unlike Unity, whose default logs an error when no script has the method, this one
			// then silently does nothing.
			foreach (var script in components.OfType<MonoBehaviour> ().ToArray ()) {
				var method = script.GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (method != null)
					method.Invoke (script, method.GetParameters ().Length == 0 ? null : new [] { value });
			}
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {

		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	public class Collider2D : Behaviour {
	}

	public class Collision2D {

		// The other body's transform.
		public Transform transform;
	}

	public class Rigidbody2D : Component {

		public Vector2 totalForce;

		// Turns the force from the body's axes to the world's by the rotation about z.
		public void AddRelativeForce (Vector2 force) {
			var rotation = transform.rotation;
			var angle = 2 * Math.Atan2 (rotation.z, rotation.w);
			totalForce.x += (float) (force.x * Math.Cos (angle) - force.y * Math.Sin (angle));
			totalForce.y += (float) (force.x * Math.Sin (angle) + force.y * Math.Cos (angle));
		}
	}

	public class AudioSource : Behaviour {

		public bool isPlaying;

		/// <summary>
		/// isPlaying stays true for good here, while Unity's turns false once the sound has ended.
		/// </summary>
		public void Play () {
			isPlaying = true;
		}
	}

	public class Animator : Behaviour {

		Dictionary<string, bool> values = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			values[name] = value;
		}

		public bool GetBool (string name) {
			return values.GetValueOrDefault (name);
		}
	}

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {

		public float x, y, z, w;

		public static Quaternion identity = new Quaternion (0, 0, 0, 1);

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public class HeaderAttribute : Attribute {

		public HeaderAttribute (string header) {
		}
	}

	public static class PlayerPrefs {

		static Dictionary<string, int> values = new Dictionary<string, int> ();

		/// <summary>
		/// Values live only in memory here; Unity also keeps them between runs.
		/// </summary>
		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static int GetInt (string key) {
			return values.GetValueOrDefault (key);
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}

	public static class Time {

		public static float timeScale = 1;
		// Set by the host each frame.
		public static float unscaledDeltaTime;
		public static int frameCount;

		public static float deltaTime {
			get { return unscaledDeltaTime * timeScale; }
		}
	}

	public static class Input {

		static int downFrame = -1;
		static int upFrame = -1;

		// The host says that the primary button went down (true) or up (false) in this frame.
		public static void MouseButton (bool down) {
			if (down)
				downFrame = Time.frameCount;
			else
				upFrame = Time.frameCount;
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && downFrame == Time.frameCount;
		}

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && upFrame == Time.frameCount;
		}
	}

	public static class Application {

		public static string openedURL;
		public static bool quitRequested;

		public static void OpenURL (string url) {
			Console.WriteLine ("link: " + url);
			openedURL = url;
		}

		/// <summary>
		/// Only sets a flag here; Unity closes the player.
		/// </summary>
		public static void Quit () {
			quitRequested = true;
		}
	}
}

namespace UnityEngine.UI {

	public class Image : Behaviour {

		public float fillAmount = 1;
	}

	public class Text : Behaviour {

		public string text = "";
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {

		// The scene asked for: a build index (int) or a name (string), taken by the host.
		public static object requested;

		public static void LoadScene (int sceneBuildIndex) {
			requested = sceneBuildIndex;
		}

		public static void LoadScene (string sceneName) {
			requested = sceneName;
		}
	}
}
