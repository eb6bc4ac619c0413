using UnityEngine;

public class horn : MonoBehaviour {
public AudioSource hornn;
public GUISkin gameskine;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	 void OnGUI()
	 {
	 	GUI.skin = gameskine;
		// Each press calls Play, which restarts the clip if it is already sounding.
		if(GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.37f, Screen.width * 0.06f, Screen.height * 0.09f), "",gameskine.customStyles[30]))
		{
			hornn.Play();
		}
	 }
}
