/*
 * Applies the saved menu choices when the scene starts. The stored car number shows one of three
 * car objects with its camera, and the stored control number sets the steering fields on k and the
 * static flags on controlls. Update is empty, so a choice changed later in the same scene has no
 * effect here.
 */
using UnityEngine;

public class CarUsage : MonoBehaviour {
public GameObject toyota1;
public GameObject toyota2;
public GameObject e36;
public GameObject camtoyota1;
public GameObject camtoyota2;
public GameObject came36;

	/// <summary>
	/// Car controller whose steering fields are set from the Controls preference in Start.
	/// </summary>
	public RCCCarControllerV2 k;

        void Start () {
        // PlayerPrefs.GetInt returns 0 when the key was never saved, so on a first run no branch
        // matches and every object keeps its scene active state.
        if(PlayerPrefs.GetInt("Car") == 1)
        	{
        		toyota1.SetActive(true);
        		toyota2.SetActive(false);
                e36.SetActive(false);
                camtoyota1.SetActive(true);
                camtoyota2.SetActive(false);
                came36.SetActive(false);
        	}
        if(PlayerPrefs.GetInt("Car") == 2)
        	{
        		toyota1.SetActive(false);
        		toyota2.SetActive(true);
                e36.SetActive(false);
                camtoyota1.SetActive(false);
                camtoyota2.SetActive(true);
                came36.SetActive(false);
        	}
        if(PlayerPrefs.GetInt("Car") == 3)
        {
            toyota1.SetActive(false);
            toyota2.SetActive(false);
            e36.SetActive(true);
            camtoyota1.SetActive(false);
            camtoyota2.SetActive(false);
            came36.SetActive(true);

        }

        // Setting the static flags of controlls keeps that menu's toggles in step with the saved
        // value if the menu is shown again.
        if(PlayerPrefs.GetInt("Controls") == 1)
        {
                k.useAccelerometerForSteer = true;
                k.steeringWheelControl = false;
                controlls.arrows = false;
                controlls.steering = false;
                controlls.Tilt = true;
        }
        if(PlayerPrefs.GetInt("Controls") == 2)
        {
                k.useAccelerometerForSteer = false;
                k.steeringWheelControl = true;
                controlls.steering = true;
                controlls.arrows = false;
                controlls.Tilt = false;
        }
        if(PlayerPrefs.GetInt("Controls") == 3)
        {
                k.useAccelerometerForSteer = false;
                k.steeringWheelControl = false;
                controlls.Tilt = false;
                controlls.arrows = true;
                controlls.steering = false;
        }


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
