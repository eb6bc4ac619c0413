// The example's console loop: reads one command a line from standard input, runs it on the player,
// and prints what changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program {
	/// <summary>
	/// Last printed value per observed key, so each report prints only what changed.
	/// </summary>
	static Dictionary<string, string> shown = new Dictionary<string, string> ();
	static string drawnShown = "";
	static List<MonoBehaviour> scene;

	static void Main () {
		// One frame runs before the first report, so the opening scene's values and drawn items
		// already exist.
		Player.Load (0);
		Player.Frame ();
		Report ();
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null) {
			Console.WriteLine ("> " + line);
			if (!Player.Do (line)) {
				Console.WriteLine ("cannot read: " + line);
			}
			Report ();
		}
	}

	static void Report () {
		// Reference comparison: a new components list means a scene was loaded, and clearing makes
		// every value print again.
		if (scene != Player.components) {
			// A new scene is shown whole.
			scene = Player.components;
			shown.Clear ();
		}
		if (AudioSource.played.Count > 0) {
			Console.WriteLine ("  played " + string.Join (", ", AudioSource.played));
		}
		if (Application.openedURL != null) {
			Console.WriteLine ("  opened " + Application.openedURL);
		}
		if (Application.quit) {
			Console.WriteLine ("  quit");
		}
		foreach (KeyValuePair<string, string> item in Player.Observe ()) {
			if (!shown.TryGetValue (item.Key, out string old) || old != item.Value) {
				Console.WriteLine ("  " + item.Key + ": " + item.Value);
				shown[item.Key] = item.Value;
			}
		}
		// InvariantCulture keeps a point as the decimal mark in any locale; x 10 with width 25.5
		// prints "x 10-35.5".
		string drawn = string.Join ("\n", GUI.drawn.Select (d => "  drawn " + d.what + string.Format (CultureInfo.InvariantCulture, " at x {0:0.#}-{1:0.#}, y {2:0.#}-{3:0.#}", d.rect.x, d.rect.x + d.rect.width, d.rect.y, d.rect.y + d.rect.height)));
		if (drawn != drawnShown) {
			Console.WriteLine (drawn);
			drawnShown = drawn;
		}
	}
}
