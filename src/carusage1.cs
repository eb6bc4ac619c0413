/*
 * Reads the Car and Controls preferences once at scene start and applies them. One car object and
 * its camera become active, and k1's steering mode and the static flags of controlls are set to
 * the saved scheme. Update is empty, so values saved afterwards take effect only when the scene
 * starts again.
 */
using UnityEngine;

public class carusage1 : MonoBehaviour {
public GameObject toyota1;
public GameObject toyota2;
public GameObject e36;
public GameObject camtoyota1;
public GameObject camtoyota2;
public GameObject came36;

	/// <summary>
	/// Controller that receives the saved steering mode.
	/// </summary>
	public RCCCarControllerV2 k1;
	// Use this for initialization
	void Start () {
		// Each check reads the key again; values outside 1 to 3 match none, so the scene's own
		// active states remain.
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
        if (PlayerPrefs.GetInt("Car") == 3)
        {
            toyota1.SetActive(false);
            toyota2.SetActive(false);
            e36.SetActive(true);
            camtoyota1.SetActive(false);
            camtoyota2.SetActive(false);
            came36.SetActive(true);

        }

        if (PlayerPrefs.GetInt("Controls") == 1)
        {
            k1.useAccelerometerForSteer = true;
            k1.steeringWheelControl = false;
            controlls.arrows = false;
            controlls.steering = false;
            controlls.Tilt = true;
        }
        if (PlayerPrefs.GetInt("Controls") == 2)
        {
            k1.useAccelerometerForSteer = false;
            k1.steeringWheelControl = true;
            controlls.steering = true;
            controlls.arrows = false;
            controlls.Tilt = false;
        }
        // With Controls 3 both controller flags are false, which the controlls flags record as the
        // arrows scheme.
        if (PlayerPrefs.GetInt("Controls") == 3)
        {
            k1.useAccelerometerForSteer = false;
            k1.steeringWheelControl = false;
            controlls.Tilt = false;
            controlls.arrows = true;
            controlls.steering = false;
        }


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
