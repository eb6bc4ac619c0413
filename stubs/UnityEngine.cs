// Stand-in for the Unity engine (UnityEngine.dll): only the members that the scripts in src/ call,
// doing the plain engine behaviour they rely on, plus plain public fields through which the
// example's player sets and reads engine state. It renders, plays and simulates nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		// Destroy takes effect at the end of the frame: the player removes what is listed here.
		public static readonly List<Object> destroyed = new List<Object> ();

		public static void Destroy (Object obj) {
			destroyed.Add (obj);
		}
	}

	public class GameObject : Object {
		public string tag;
		public bool activeSelf = true;

		public void SetActive (bool value) {
			activeSelf = value;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Animator : Behaviour {
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject;
	}

	public enum RigidbodyConstraints {
		None = 0,
		FreezePositionX = 2
	}

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Texture : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		// The names of the sources that started a sound, in order, until the player clears it.
		public static readonly List<string> played = new List<string> ();

		public void Play () {
			played.Add (name);
		}

		public void PlayOneShot (AudioClip clip) {
			played.Add (name);
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class GUIStyle {
		public string name;
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Screen {
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class GUI {
		public static GUISkin skin;
		// The pending click, in pixels from the top left; the first button drawn under it takes it.
		public static bool clicked;
		public static float clickX, clickY;
		// What the current GUI pass drew: "texture NAME" or "button STYLE", each with its rect.
		public static readonly List<(string what, Rect rect)> drawn = new List<(string, Rect)> ();

		public static void DrawTexture (Rect position, Texture image) {
			drawn.Add (("texture " + image.name, position));
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			drawn.Add (("button " + style.name, position));
			if (clicked && clickX >= position.x && clickX < position.x + position.width && clickY >= position.y && clickY < position.y + position.height) {
				clicked = false;
				return true;
			}
			return false;
		}
	}

	public static class PlayerPrefs {
		// Held for the life of the process.
		public static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return values.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static void Save () {
		}
	}

	public static class Application {
		public static int loadedLevel;
		// A LoadLevel asks for the scene to change after the current frame; -1 when none is asked.
		public static int levelToLoad = -1;
		public static string openedURL;
		public static bool quit;

		public static void LoadLevel (int index) {
			levelToLoad = index;
		}

		public static void OpenURL (string url) {
			openedURL = url;
		}

		public static void Quit () {
			quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine ("Debug.Log: " + message);
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
}
