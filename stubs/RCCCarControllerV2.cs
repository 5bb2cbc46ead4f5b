// Stand-in for the car-controller asset that drives the trucks: only the static switches that the
// game scripts set and read (control mode 1-3, forward/reverse, headlights).
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	public static int ControlCounter = 1;
	public static bool FWD_REWBool;
	public static bool headLightsOn;
}
