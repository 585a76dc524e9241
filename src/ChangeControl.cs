/*
 * Cycles the steering input of all four cars through three modes each time StearingOnOff is
 * called, which makes it suitable as a button handler. In button mode the Right and Left objects
 * are shown, and both controller flags are off. Next comes steering-wheel mode, then accelerometer
 * mode, and after that the cycle returns to button mode. The current mode is kept in a static
 * field, so the setting carries over to later scenes.
 */
using UnityEngine;

public class ChangeControl : MonoBehaviour {

	/// <summary>
	/// It starts at 1, so the first call switches the cars to steering-wheel mode. Every branch
	/// writes the next value in the 0 → 1 → 2 → 0 cycle.
	/// </summary>
	public static int ChangeControll = 1; 

	public GameObject RedCar, BlackCar, BlueCar, YellowCar;
	public GameObject Right, Left;

	void Start () 
	{		
	}

	void Update () 
	{
	}

	public void StearingOnOff()
	{
		if (ChangeControll == 0) {
			Right.SetActive (true);
			Left.SetActive (true);

			// Both flags are written in every branch, so each car has at most one special steering
			// input on at any time.
			RedCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
			RedCar.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
			BlackCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
			BlackCar.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
			BlueCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
			BlueCar.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
			YellowCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
			YellowCar.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;

			ChangeControll=1;	
		}

		else if (ChangeControll == 1) {
			Right.SetActive (false);
			Left.SetActive (false);

			RedCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
			RedCar.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
			BlackCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
			BlackCar.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
			BlueCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
			BlueCar.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
			YellowCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
			YellowCar.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;

			ChangeControll=2;
		}

		else if (ChangeControll == 2) {
			Right.SetActive (false);
			Left.SetActive (false);

			RedCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
			RedCar.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
			BlackCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
			BlackCar.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
			BlueCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
			BlueCar.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
			YellowCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
			YellowCar.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;

			ChangeControll=0;
		}
	}
}
