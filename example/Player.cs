// The start of the game: a console stand-in for the Unity player. It builds each scene's objects in
// code, sends the scripts' messages frame by frame, runs their coroutines, and takes clicks and
// physics events as commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Player {
	const float Step = 1f / 60;
	// Scene indices as the scripts' LoadLevel calls imply.
	static readonly Type[][] scenes = {
		new[] { typeof (start_menu) },
		new[] { typeof (carselection) },
		new[] { typeof (controlls) },
		new[] { typeof (playerbus), typeof (horn), typeof (stopme), typeof (RewindManager), typeof (CarUsage) },
		new[] { typeof (playerbus), typeof (horn), typeof (stopme), typeof (RewindManager), typeof (carusage1) },
		new[] { typeof (playerbus), typeof (horn), typeof (stopme), typeof (RewindManager), typeof (caruasge2) },
	};
	public static List<MonoBehaviour> components = new List<MonoBehaviour> ();
	// Running coroutines, each with the game time at which it goes on.
	static List<(IEnumerator routine, float resume)> coroutines = new List<(IEnumerator, float)> ();
	static float gameTime;

	// Creates the scene's components, fills their public fields as a scene file would, then runs Start.
	public static void Load (int index) {
		Console.WriteLine ("scene " + index + " loaded");
		Application.loadedLevel = index;
		Application.levelToLoad = -1;
		UnityEngine.Object.destroyed.Clear ();
		GUI.clicked = false;
		coroutines.Clear ();
		components = scenes[index].Select (type => (MonoBehaviour)Activator.CreateInstance (type)).ToList ();
		foreach (MonoBehaviour component in components) {
			component.gameObject = new GameObject { name = component.GetType ().Name };
			foreach (FieldInfo field in component.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
				if (field.FieldType == typeof (GUISkin)) {
					field.SetValue (component, new GUISkin { name = field.Name, customStyles = Enumerable.Range (0, 48).Select (i => new GUIStyle { name = i.ToString () }).ToArray () });
				} else if (field.FieldType == typeof (Animator[])) {
					field.SetValue (component, Enumerable.Range (0, 4).Select (i => new Animator { name = field.Name + i }).ToArray ());
				} else if (field.FieldType == typeof (float) && field.Name == "startime") {
					field.SetValue (component, 120f);
				} else if (typeof (UnityEngine.Object).IsAssignableFrom (field.FieldType)) {
					UnityEngine.Object made = (UnityEngine.Object)Activator.CreateInstance (field.FieldType);
					made.name = field.Name;
					field.SetValue (component, made);
				}
			}
		}
		Send ("Start");
	}

	// Calls the message on each component that has it; one that returns IEnumerator runs as a coroutine.
	static void Send (string message, params object[] args) {
		foreach (MonoBehaviour component in components.ToList ()) {
			MethodInfo method = component.GetType ().GetMethod (message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method != null && method.GetParameters ().Length == args.Length) {
				if (method.Invoke (component, args) is IEnumerator routine) {
					Resume (routine);
				}
			}
		}
	}

	static void Resume (IEnumerator routine) {
		if (routine.MoveNext ()) {
			coroutines.Add ((routine, gameTime + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
		}
	}

	public static void Frame () {
		Time.deltaTime = Step * Time.timeScale;
		gameTime += Time.deltaTime;
		Send ("Update");
		List<(IEnumerator routine, float resume)> due = coroutines.Where (c => c.resume <= gameTime).ToList ();
		coroutines.RemoveAll (c => c.resume <= gameTime);
		foreach ((IEnumerator routine, float resume) in due) {
			Resume (routine);
		}
		GUI.drawn.Clear ();
		Send ("OnGUI");
		GUI.clicked = false;
		foreach (UnityEngine.Object gone in UnityEngine.Object.destroyed) {
			Console.WriteLine ("destroyed " + gone.name);
			components.RemoveAll (c => c == gone || c.gameObject == gone);
		}
		UnityEngine.Object.destroyed.Clear ();
		if (Application.levelToLoad >= scenes.Length) {
			Console.WriteLine ("no scene " + Application.levelToLoad + ": nothing changes");
			Application.levelToLoad = -1;
		} else if (Application.levelToLoad >= 0) {
			Load (Application.levelToLoad);
		}
	}

	// Runs one command line; false when it can't be read. Each input is followed by a frame that
	// shows its result; the sounds played and the URL opened are kept until the next command.
	public static bool Do (string line) {
		AudioSource.played.Clear ();
		Application.openedURL = null;
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		float x = 0, y = 0;
		if (words.Length == 3 && words[0] == "click" && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse (words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
			GUI.clicked = true;
			GUI.clickX = x;
			GUI.clickY = y;
			Frame ();
		} else if (words.Length == 2 && words[0] == "wait" && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)) {
			for (int i = 1; i < Math.Round (x / Step); i++) {
				Frame ();
			}
		} else if (words.Length == 2 && (words[0] == "enter" || words[0] == "exit")) {
			Send (words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", new Collider { gameObject = new GameObject { name = words[1], tag = words[1] } });
		} else if (words.Length == 2 && words[0] == "hit") {
			Send ("OnCollisionEnter", new Collision { gameObject = new GameObject { name = words[1], tag = words[1] } });
		} else {
			return false;
		}
		Frame ();
		return true;
	}

	// What a player would see or the game stored, by name.
	public static Dictionary<string, string> Observe () {
		Dictionary<string, string> seen = new Dictionary<string, string> ();
		foreach (KeyValuePair<string, int> pref in PlayerPrefs.values) {
			seen["PlayerPrefs " + pref.Key] = pref.Value.ToString ();
		}
		seen["Time.timeScale"] = Time.timeScale.ToString (CultureInfo.InvariantCulture);
		seen["AudioListener.volume"] = AudioListener.volume.ToString (CultureInfo.InvariantCulture);
		foreach (FieldInfo field in typeof (controlls).GetFields (BindingFlags.Public | BindingFlags.Static)) {
			seen["controlls." + field.Name] = field.GetValue (null).ToString ();
		}
		foreach (MonoBehaviour component in components) {
			foreach (FieldInfo field in component.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
				object value = field.GetValue (component);
				if (value is GameObject gameObject) {
					seen[gameObject.name] = gameObject.activeSelf ? "on" : "off";
				} else if (value is Text text) {
					seen[text.name] = text.text;
				} else if (value is Rigidbody body) {
					seen[body.name + ".constraints"] = body.constraints.ToString ();
				} else if (value is Animator[] animators) {
					seen[field.Name + " animators"] = string.Join (" ", animators.Select (a => a.enabled ? "on" : "off"));
				} else if (value is RCCCarControllerV2 car) {
					seen[car.name + ".useAccelerometerForSteer"] = car.useAccelerometerForSteer.ToString ();
					seen[car.name + ".steeringWheelControl"] = car.steeringWheelControl.ToString ();
				}
			}
		}
		return seen;
	}
}
