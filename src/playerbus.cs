/*
 * Runs one bus parking level with a countdown, trigger volumes and an on-screen GUI. The countdown
 * drives the timer label and fails the level at zero. Trigger volumes track whether all four bus
 * corners sit inside the bay and whether all four stop markers have been reached, and side
 * collisions offer a rewind. The physics callbacks only set boolean fields, and OnGUI reads those
 * fields every frame to draw the door, rewind, pause, clear and failed screens and to act on
 * clicks. The door sequence runs in order: the four corner flags raise opendoor, the open button
 * enables the animators, and the waiting trigger coroutine then raises closedoor seven seconds
 * later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class playerbus : MonoBehaviour {
	public Animator[] character;
	public GUISkin gameskine;

	public GameObject hidecanvas;
	public bool opendoor;
	public bool FLeft_border;
	public bool FRight_border;
	public bool RLeft;
	public bool RRight;
	public Rigidbody bus;
	public bool closedoor;

	public GameObject man;
	public GameObject man1;
	public GameObject man2;
	public GameObject man3;

	public bool showrewind;
	public bool click;
	public bool over;
	public GameObject park_triggers;

	public Texture clear;
	public bool levelclear;
	public Texture failed;
	public bool levelfailed;
	public bool levelpause;
	public Texture pause;

    public AudioSource doorr;
	public Text timer;
	public float startime;
	public bool stopff;
	public bool stopgg;
	public bool stophh;
	public bool stopii;
	public bool pauseclick = true;
	public bool overAd = true;
	public bool ClearAd = true;
	public bool pauseAd = true;
	public bool lockedone = true;

	void Start () {
		Time.timeScale = 1;
		// A sound pref of 1 mutes. Any other value, including 0 when the key was never set, gives
		// full volume.
		AudioListener.volume = PlayerPrefs.GetInt ("sound") == 1 ? 0 : 1;
		FLeft_border = false;
		FRight_border = false;
		RLeft = false;
		RRight = false;
		opendoor = false;
		closedoor = false;
		// The animators start disabled so the passengers stay still until the open-door button
		// enables them. The trigger coroutine also reads character[0].enabled to tell whether the
		// doors were really opened.
		character[0].enabled = false;
		character[1].enabled = false;
		character[2].enabled = false;
		character[3].enabled = false;
		hidecanvas.SetActive (true);
		man.SetActive (true);
		man1.SetActive (true);
		man2.SetActive (true);
		man3.SetActive (true);
		showrewind = false;
		click = false;
		park_triggers.SetActive (true);
		lockedone = true;
	}

	void Update () {
		// Only the decrement is guarded, so the label still refreshes below zero. The cast applies
		// before the division, so 75.5 seconds shows as 1 minute and 15.50 seconds.
		if (startime >= 0) {
			startime -= Time.deltaTime;
		}
		string minutes = ((int)startime / 60).ToString ();
		string seconds = (startime % 60).ToString("f2");
		timer.text = minutes + ":" + seconds;
		// This is set again on every frame once time is out, and nothing here clears it, so only a
		// scene load leaves the failed screen.
		if (startime <= 0) {
			levelfailed = true;
		}
	}
	/// <summary>
	/// Unity runs this handler as a coroutine because it returns IEnumerator. The four stop flags
	/// are never cleared, so the level clears on whichever entry completes the set, in any order.
	/// </summary>
	IEnumerator OnTriggerEnter (Collider stop) {
		if (stop.gameObject.tag == "stopf") {
			stopff = true;
		}
		if (stop.gameObject.tag == "stopg") {
			stopgg = true;
		}
		if (stop.gameObject.tag == "stoph") {
			stophh = true;
		}
		if (stop.gameObject.tag == "stopi") {
			stopii = true;
		}
		if (stopff == true && stopgg == true && stophh == true && stopii == true) {
			levelclear = true;
		}


		//front triggers//
		if (stop.gameObject.tag == "stopFL") {
			FLeft_border = true;
		}
		if (stop.gameObject.tag == "stopFR") {
			FRight_border = true;
		}

		//Rear tiggers//
		if (stop.gameObject.tag == "stopRL") {
			RLeft = true;
		}
		if (stop.gameObject.tag == "stopRR") {
			RRight = true;
		}

		// Corner flags are set on entry and cleared in OnTriggerExit. Freezing X while all four
		// are set keeps the bus in the bay while the door button shows.
		if (FLeft_border && FRight_border && RLeft && RRight) {
			opendoor = true;
			bus.constraints = RigidbodyConstraints.FreezePositionX;
			// The wait starts once the doors are opened; leaving a corner first ends it here.
			while (opendoor) {
				yield return null;
			}
			if (!character[0].enabled) {
				yield break;
			}
			// WaitForSeconds uses scaled time, so the pause overlay (timeScale 0) holds this
			// countdown.
			yield return new WaitForSeconds (7f);

			// This shows the close button in OnGUI. Disabling park_triggers stops further corner
			// entries from reopening the doors.
			closedoor = true;
			man.SetActive (false);
			man1.SetActive (false);
			man2.SetActive (false);
			man3.SetActive (false);
			park_triggers.SetActive (false);
		}
	}

	/// <summary>
	/// Each hit on a "side" object resets click, so an earlier rewind click does not count. The
	/// rewind button is then shown for four seconds.
	/// </summary>
	IEnumerator OnCollisionEnter (Collision collision) {
		if (collision.gameObject.tag == "side") {
			click = false;
			showrewind = true;
			if (showrewind) {
				yield return new WaitForSeconds (4);
				showrewind = false;
			}
			// After the window the level fails unless the rewind button was clicked, and it fails
			// anyway if time ran out meanwhile.
			if (!click || startime <= 0) {
				levelfailed = true;
			}
		}
	}

	void OnTriggerExit (Collider col) {
		if (col.gameObject.tag == "stopFL") {
			FLeft_border = false;
		}
		if (col.gameObject.tag == "stopFR") {
			FRight_border = false;
		}
		if (col.gameObject.tag == "stopRL") {
			RLeft = false;
		}
		if (col.gameObject.tag == "stopRR") {
			RRight = false;
		}

		// Losing any one corner lifts the freeze and withdraws the open-door button. That also
		// ends the wait loop in OnTriggerEnter without the close sequence.
		if (!FLeft_border || !FRight_border || !RLeft || !RRight) {
			bus.constraints = RigidbodyConstraints.None;
			opendoor = false;
		}
	}

	IEnumerator delay () {
		yield return new WaitForSeconds (7f);
	}

	void OnGUI () {

		GUI.skin = gameskine;
		// While click is true and RewindManager.RewindStarted is false, StartRewind is called on
		// every GUI pass, not just once.
		if (showrewind && !RewindManager.RewindStarted) {
			if (GUI.Button (new Rect (Screen.width * 0.45f, Screen.height * 0.4f, Screen.width * 0.22f, Screen.height * 0.15f), string.Empty, gameskine.customStyles[2])) {
				click = true;
			}
			over = false;
			if (click) {
				RewindManager.StartRewind ();
			}
		}

		if (opendoor) {
			// Setting opendoor false here ends the coroutine's wait loop. Because the animators
			// are now enabled, the coroutine carries on to its seven-second wait.
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.2f), string.Empty, gameskine.customStyles[0])) {
				opendoor = false;
				pauseclick = false;
				doorr.Play ();
				hidecanvas.SetActive (false);
				character[0].enabled = true;
				character[1].enabled = true;
				character[2].enabled = true;
				character[3].enabled = true;
			}
		}

		if (closedoor) {
			// The corner flags are reset by hand, so a later stop needs fresh corner entries
			// before the doors can open again.
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.2f), string.Empty, gameskine.customStyles[1])) {
				doorr.Play ();
				pauseclick = true;
				FLeft_border = false;
				FRight_border = false;
				RLeft = false;
				RRight = false;
				bus.constraints = RigidbodyConstraints.None;
				hidecanvas.SetActive (true);
				closedoor = false;
			}
		}

		// leveldone rises by one at most once per scene load (guarded by lockedone) and only while
		// it is below the current build index. For example, 2 on level 3 becomes 3. timeScale 0
		// freezes the countdown and physics behind the overlay.
		if (levelclear) {
			if (ClearAd) {
				PlayerPrefs.SetInt ("clear", 1);
				ClearAd = false;
			}
			if (PlayerPrefs.GetInt ("leveldone") < Application.loadedLevel) {
				if (lockedone) {
					PlayerPrefs.SetInt ("leveldone", PlayerPrefs.GetInt ("leveldone") + 1);
					lockedone = false;
				}
				PlayerPrefs.Save ();
			}
			AudioListener.volume = 0;
			pauseclick = false;
			hidecanvas.SetActive (false);
			AudioListener.volume = 0;
			Time.timeScale = 0;
			GUI.DrawTexture (new Rect (Screen.width * 0f, Screen.height * 0f, Screen.width, Screen.height), clear);
			if (GUI.Button (new Rect (Screen.width * 0.43f, Screen.height * 0.33f, Screen.width * 0.17f, Screen.height * 0.1f), string.Empty, gameskine.customStyles[18])) {
				Application.LoadLevel (Application.loadedLevel + 1);
			}
			if (GUI.Button (new Rect (Screen.width * 0.43f, Screen.height * 0.53f, Screen.width * 0.17f, Screen.height * 0.1f), string.Empty, gameskine.customStyles[19])) {
				Application.LoadLevel (Application.loadedLevel);
			}
			if (GUI.Button (new Rect (Screen.width * 0.43f, Screen.height * 0.73f, Screen.width * 0.17f, Screen.height * 0.1f), string.Empty, gameskine.customStyles[20])) {
				Application.LoadLevel (0);

			}
		}

		// This block runs after the clear block. If both flags are set, the failed texture is
		// drawn on top.
		if (levelfailed) {
			if (overAd) {
				PlayerPrefs.SetInt ("over", 1);
				overAd = false;
			}
			pauseclick = false;
			hidecanvas.SetActive (false);
			AudioListener.volume = 0;
			Time.timeScale = 0;
			GUI.DrawTexture (new Rect (Screen.width * 0f, Screen.height * 0f, Screen.width, Screen.height), failed);
			if (GUI.Button (new Rect (Screen.width * 0.43f, Screen.height * 0.44f, Screen.width * 0.17f, Screen.height * 0.1f), string.Empty, gameskine.customStyles[19])) {
				Application.LoadLevel (Application.loadedLevel);
			}
			if (GUI.Button (new Rect (Screen.width * 0.43f, Screen.height * 0.68f, Screen.width * 0.17f, Screen.height * 0.1f), string.Empty, gameskine.customStyles[20])) {
				Application.LoadLevel (0);

			}
		}

		// The pause button is hidden while the doors are open and after a clear or failure,
		// because those paths set pauseclick false.
		if (pauseclick) {
			if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height * 0.2f, Screen.width * 0.06f, Screen.height * 0.07f), string.Empty, gameskine.customStyles[17])) {
				levelpause = true;
				Time.timeScale = 0;
				pauseclick = false;
				AudioListener.volume = 0;
				hidecanvas.SetActive (false);
			}
		}
		if (levelpause) {
			if (pauseAd) {
				PlayerPrefs.SetInt ("Intestritial", 1);
				pauseAd = false;
			}
			pauseclick = false;
			GUI.DrawTexture (new Rect (Screen.width * 0f, Screen.height * 0f, Screen.width, Screen.height), pause);
			// Resuming restores time and volume from the sound pref. It also re-arms pauseAd, so
			// the next pause writes "Intestritial" again.
			if (GUI.Button (new Rect (Screen.width * 0.43f, Screen.height * 0.33f, Screen.width * 0.17f, Screen.height * 0.1f), string.Empty, gameskine.customStyles[21])) {
				pauseclick = true;
				Time.timeScale = 1;
				levelpause = false;
				hidecanvas.SetActive (true);
				AudioListener.volume = PlayerPrefs.GetInt ("sound") == 1 ? 0 : 1;
				pauseAd = true;

			}
			if (GUI.Button (new Rect (Screen.width * 0.43f, Screen.height * 0.53f, Screen.width * 0.17f, Screen.height * 0.1f), string.Empty, gameskine.customStyles[19])) {
				Application.LoadLevel (Application.loadedLevel);
			}
			if (GUI.Button (new Rect (Screen.width * 0.43f, Screen.height * 0.73f, Screen.width * 0.17f, Screen.height * 0.1f), string.Empty, gameskine.customStyles[20])) {
				Application.LoadLevel (0);

			}
		}
	}

}
