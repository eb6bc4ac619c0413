/*
 * Runs the control scheme menu. Three toggle buttons pick tilt, steering wheel or arrows, and the
 * choice is held in static flags that the gameplay scripts also write. While a flag is true, each
 * OnGUI pass stores 1, 2 or 3 under Controls in PlayerPrefs. Turning one toggle on clears the
 * other two, while pressing the lit toggle only clears it and leaves the last stored value in
 * place.
 */
using UnityEngine;

public class controlls : MonoBehaviour {
/// <summary>
/// Static, so the choice survives scene loads and can be set by the gameplay scripts.
/// </summary>
public static bool Tilt = false;
public static bool steering;
public static bool arrows;
public GUISkin controll_skin;
public Texture bg;
public Texture controltexture;
public AudioSource click;

	void OnGUI()
	{
        GUI.skin = controll_skin;
        GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width, Screen.height), bg);
        GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 0.4f, Screen.height * 0.2f), controltexture);
        // Back loads scene 1 and next loads scene 3; the two buttons sit in the bottom corners.
        if (GUI.Button(new Rect(Screen.width * 0f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.12f), "", controll_skin.customStyles[3]))
        {
            click.Play();
            Application.LoadLevel(1);
        }
        if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.12f), "", controll_skin.customStyles[4]))
        {
            click.Play();
            Application.LoadLevel(3);
        }
        // While tilt is on, the Controls value is set on every OnGUI pass, but it is written to
        // disk only when a toggle is pressed.
        if (Tilt == true)
        {
        	PlayerPrefs.SetInt("Controls", 1);

            if (GUI.Button(new Rect(Screen.width * 0.15f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.height * 0.2f), "", controll_skin.customStyles[22]))
            {
                Tilt = false;
                PlayerPrefs.Save();
            }
        }
        if (Tilt == false)
        {
            // This runs after the Tilt block above, so Controls becomes 1 only on the next OnGUI
            // pass; the Save here still stores the previous value.
            if (GUI.Button(new Rect(Screen.width * 0.15f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.height * 0.2f), "", controll_skin.customStyles[23]))
            {
                Tilt = true;
                steering = false;
                arrows = false;
                PlayerPrefs.Save();
            }
        }

        if (steering == true)
        {
        	PlayerPrefs.SetInt("Controls", 2);

            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.height * 0.2f), "", controll_skin.customStyles[24]))
            {
                steering = false;
                PlayerPrefs.Save();
            }
        }
        if (steering == false)
        {
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.height * 0.2f), "", controll_skin.customStyles[25]))
            {
                steering = true;
                Tilt = false;
                arrows = false;
                PlayerPrefs.Save();
            }
        }

        if (arrows == true)
        {
        	PlayerPrefs.SetInt("Controls", 3);

            if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.height * 0.2f), "", controll_skin.customStyles[26]))
            {
                arrows = false;
                PlayerPrefs.Save();
            }
        }
        if (arrows == false)
        {
            if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.height * 0.2f), "", controll_skin.customStyles[27]))
            {
                Tilt = false;
                steering = false;
                arrows = true;
                PlayerPrefs.Save();
            }
        }

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
