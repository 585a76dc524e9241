// Stand-in for the car-controller asset's component, which can't be had here: only the two
// steering flags that ChangeControl sets.
public class RCCCarControllerV2 : UnityEngine.MonoBehaviour {
	public bool useAccelerometerForSteer;
	public bool steeringWheelControl;
}
