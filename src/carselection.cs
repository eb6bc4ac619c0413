/*
 * Runs the car selection screen. Arrows step through three cars in the fixed order toyota1,
 * toyota2, e36, showing one model at a time. The next button stores the shown car as Car 1, 2 or 3
 * in PlayerPrefs, which the gameplay scripts read in their Start. Each arrow press sets all three
 * is-flags, leaving exactly one true.
 */
using UnityEngine;

public class carselection : MonoBehaviour {
public GameObject toyota1;
public GameObject toyota2;
public GameObject e36;
public GUISkin carselectionskin;
public bool istoyota1;
public bool istoyota2;
public bool ise36;
public Texture carselect;
public AudioSource click;
	
	// Use this for initialization
	void Start () {

		// Always starts on the first car, whatever car was saved earlier.
		toyota1.SetActive(true);
		toyota2.SetActive(false);
        e36.SetActive(false);
       
		istoyota1 = true;
		

	
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnGUI()
	{
		GUI.skin = carselectionskin;

        // Positions are fractions of the screen, so on 1920 by 1080 this title covers 768 by 216
        // pixels in the top-left corner.
        GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 0.4f, Screen.height * 0.2f), carselect);

        // Back button in the bottom-left corner; it reaches the bottom edge because 0.88 plus 0.12
        // is 1, and it returns to scene 0.
        if (GUI.Button(new Rect(Screen.width * 0f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.12f), "", carselectionskin.customStyles[3]))
        {
            click.Play();
            Application.LoadLevel(0);

        }
        // Next button in the bottom-right corner; it loads scene 2 and writes the Car value
        // matching whichever flag is set.
        if(GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.12f), "", carselectionskin.customStyles[4]))
		{
            Application.LoadLevel(2);
            if (istoyota1 == true)
            {
                PlayerPrefs.SetInt("Car", 1);
                PlayerPrefs.Save();
            }
            if (istoyota2 == true)
            {
                PlayerPrefs.SetInt("Car", 2);
                PlayerPrefs.Save();
            }
            if (ise36 == true)
            {
                PlayerPrefs.SetInt("Car", 3);
                PlayerPrefs.Save();
            }
        }

        // On the first car only the forward arrow at x 0.73 is drawn, since no car comes before
        // it.
        if(istoyota1 == true)
		{
            if (GUI.Button(new Rect(Screen.width * 0.73f, Screen.height * 0.4f, Screen.width * 0.07f, Screen.height * 0.1f), "", carselectionskin.customStyles[5]))
            {
                click.Play();
                istoyota2 = true;
                istoyota1 = false;
                ise36 = false;

                toyota1.SetActive(false);
                toyota2.SetActive(true);
                e36.SetActive(false);
            }
        }
        if(istoyota2 == true)
		{
            if (GUI.Button(new Rect(Screen.width * 0.73f, Screen.height * 0.4f, Screen.width * 0.07f, Screen.height * 0.1f), "", carselectionskin.customStyles[5]))
            {
                click.Play();
                istoyota1 = false;
                istoyota2 = false;
                ise36 = true;

                // toyota1 is already hidden while toyota2 is shown, so only two objects need to
                // change here.
                toyota2.SetActive(false);
                e36.SetActive(true);
            }
            if(GUI.Button(new Rect(Screen.width * 0.1f, Screen.height * 0.4f, Screen.width * 0.07f, Screen.height * 0.1f), "", carselectionskin.customStyles[6]))
			{
                click.Play();
                istoyota1 = true;
                istoyota2 = false;
                ise36 = false;


                toyota1.SetActive(true);
                toyota2.SetActive(false);
                e36.SetActive(false);
			}

		}
        // On the last car only the back arrow at x 0.1 is drawn.
        if(ise36 == true)
		{
            if (GUI.Button(new Rect(Screen.width * 0.1f, Screen.height * 0.4f, Screen.width * 0.07f, Screen.height * 0.1f), "", carselectionskin.customStyles[6]))
            {
                click.Play();
                istoyota2 = true;
                istoyota1 = false;
                ise36 = false;

                toyota2.SetActive(true);
                toyota1.SetActive(false);
                e36.SetActive(false);
            }
        }

       


	}
}
