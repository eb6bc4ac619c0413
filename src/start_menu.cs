/*
 * Draws the main menu and its settings and exit panels with immediate-mode GUI. OnGUI shows one
 * panel per frame, checking ismenu, then isSettings, then isExit. Start applies the saved prefs: a
 * music or sound value of 0 turns that output on and 1 turns it off. The settings buttons flip
 * those prefs and save them at once. Two menu buttons load scene index 1.
 */
using UnityEngine;

public class start_menu : MonoBehaviour {
	public Texture bg;
	public GUISkin myskin;

	public GameObject musicobject;

	public Texture mainMenuTexure;
	public Texture levelsTexuter;
	public Texture settingsTexure;
	public Texture exitTexure;
	public Texture lockedTexture;

    //main variables
    public bool ismenu;
	public bool isSettings;
	bool isLevels;
	bool isExit;

	bool lockstatus;
	bool levelcomplete;

	//audio variables
	public AudioClip mySound;
	public AudioSource mySource;
	public float myVolume = 1.0f;
	void Start () {
		PlayerPrefs.SetInt ("Banner", 0);
		// Level screens set timeScale to 0 on their clear, fail and pause overlays and can load
		// scene 0 without restoring it, so it is reset here.
		Time.timeScale = 1;
		ismenu = true;
		isSettings = false;
		isLevels = false;
		levelcomplete = false;
		lockstatus = false;
		isExit = false;
		// A pref value other than 0 or 1 leaves the music object and listener volume as they are.
		if (PlayerPrefs.GetInt ("music") == 0) {
			musicobject.SetActive (true);
			PlayerPrefs.Save ();
		} else if (PlayerPrefs.GetInt ("music") == 1) {
			musicobject.SetActive (false);
			PlayerPrefs.Save ();
		}

		if (PlayerPrefs.GetInt ("sound") == 0) {
			AudioListener.volume = 1;
			PlayerPrefs.Save ();
		} else if (PlayerPrefs.GetInt ("sound") == 1) {
			AudioListener.volume = 0;
			PlayerPrefs.Save ();
		}
	}

	void Update () {
	
	}

	void OnGUI (){
		GUI.skin = myskin;
		GUI.DrawTexture (new Rect (Screen.width * 0f, Screen.height * 0f, Screen.width, Screen.height), bg);

		if ( ismenu ) {
			// The flag changes after LoadLevel only matter while this scene is still drawing.
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.44f, Screen.width * 0.2f, Screen.height * 0.15f), string.Empty, myskin.customStyles[10])) {
				mySource.clip = mySound;
				mySource.PlayOneShot(mySound);
				Application.LoadLevel (1);
				ismenu = false;
				isLevels = true;
			}

			// This switches to the exit panel. Because ismenu goes false, the else-if chain draws
			// the exit panel from the next GUI pass.
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.89f, Screen.width * 0.2f, Screen.height * 0.11f), string.Empty, myskin.customStyles[9])) {
				ismenu = false;
				isSettings = false;
				isLevels = false;
				lockstatus = false;
				isExit = true;
			}
			// These two buttons only open external pages in the browser. They leave the panel
			// state unchanged.
			if (GUI.Button (new Rect (Screen.width * 0f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.11f), string.Empty, myskin.customStyles[11])) {
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=VelraNex%20Games&hl=en");
			}

			if (GUI.Button (new Rect(Screen.width * 0f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.height * 0.11f), string.Empty, myskin.customStyles[12])) {
				Application.OpenURL ("http://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.velranex.offroadwinterbusdriving");
			}

			if (GUI.Button (new Rect(Screen.width * 0.8f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.11f), string.Empty, myskin.customStyles[13])) {
				mySource.PlayOneShot(mySound);
				ismenu = false;
				isSettings = true;
			}

			if (GUI.Button (new Rect (Screen.width * 0.8f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.height * 0.11f), string.Empty, myskin.customStyles[14])) {
				mySource.PlayOneShot(mySound);
				Application.LoadLevel(1);
			}
		}
		else if (isSettings) {
			GUI.DrawTexture (new Rect(Screen.width * 0.18f, Screen.height * 0.18f, Screen.width * 0.65f, Screen.height * 0.75f), settingsTexure);

			// Each toggle draws one button whose style shows the current pref. A click writes the
			// opposite value and saves it, so the next frame draws the other style.
			if (PlayerPrefs.GetInt ("music") == 0) {
				if (GUI.Button (new Rect (Screen.width * 0.37f, Screen.height * 0.5f, Screen.width * 0.08f, Screen.height * 0.1f), string.Empty, myskin.customStyles[44])) {
					mySource.PlayOneShot(mySound);
					PlayerPrefs.SetInt ("music", 1);
					musicobject.SetActive (false);
					PlayerPrefs.Save ();
				}
			} else if (PlayerPrefs.GetInt ("music") == 1) {
				if (GUI.Button (new Rect (Screen.width * 0.37f, Screen.height * 0.5f, Screen.width * 0.08f, Screen.height * 0.1f), string.Empty, myskin.customStyles[45])) {
					mySource.PlayOneShot(mySound);
					PlayerPrefs.SetInt ("music", 0);
					musicobject.SetActive (true);
					PlayerPrefs.Save ();
				}
			}

			// The sound toggle sets AudioListener.volume directly, the same global volume the
			// level script reads from this pref on start and on resume.
			if (PlayerPrefs.GetInt ("sound") == 0) {
				if (GUI.Button (new Rect (Screen.width * 0.6f, Screen.height * 0.5f, Screen.width * 0.08f, Screen.height * 0.1f), string.Empty, myskin.customStyles[46])) {
					mySource.PlayOneShot(mySound);
					PlayerPrefs.SetInt ("sound", 1);
					AudioListener.volume = 0;
					PlayerPrefs.Save ();
				}
			} else if (PlayerPrefs.GetInt ("sound") == 1) {
				if (GUI.Button (new Rect (Screen.width * 0.6f, Screen.height * 0.5f, Screen.width * 0.08f, Screen.height * 0.1f), string.Empty, myskin.customStyles[47])) {
					mySource.PlayOneShot(mySound);
					PlayerPrefs.SetInt ("sound", 0);
					AudioListener.volume = 1;
					PlayerPrefs.Save ();
				}
			}


			// Returns to the main panel. Nothing here resets isLevels or lockstatus.
			if (GUI.Button (new Rect (Screen.width * 0f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.12f), string.Empty, myskin.customStyles[3])) {
				mySource.PlayOneShot(mySound);
				ismenu = true;
				isSettings = false;
			}
		}
		else if (isExit) {
			GUI.DrawTexture (new Rect(Screen.width * 0.28f, Screen.height * 0.18f, Screen.width * 0.45f, Screen.height * 0.75f), exitTexure);
			if (GUI.Button (new Rect (Screen.width * 0.31f, Screen.height * 0.72f, Screen.width * 0.15f, Screen.height * 0.1f), string.Empty, myskin.customStyles[41])) {
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.velranex.dubai.desert.safari.two");
			}
			if (GUI.Button (new Rect (Screen.width * 0.28f, Screen.height * 0.83f, Screen.width * 0.15f, Screen.height * 0.1f), string.Empty, myskin.customStyles[7])) {
				mySource.PlayOneShot(mySound);
				// Application.Quit has no effect in the editor, so only the log line shows there.
				Application.Quit ();
				Debug.Log ("yes button pressed");
			}

			// Declining the exit clears isExit and goes back to the main panel.
			if (GUI.Button (new Rect (Screen.width * 0.58f, Screen.height * 0.83f, Screen.width * 0.15f, Screen.height * 0.1f), string.Empty, myskin.customStyles[8])) {
				mySource.PlayOneShot(mySound);
				isExit = false;
				ismenu = true;
			}
		}
	}
	void LockFalse () {
		lockstatus = false;
	}
}
