// Stand-in for the car-controller asset's component: it holds the two steering flags that the
// race-scene setup scripts set, and drives no car.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	public bool useAccelerometerForSteer;
	public bool steeringWheelControl;
}
