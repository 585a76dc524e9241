/*
 * Spins the wheel about its local x axis at 1010 degrees per second while W or S is held, or while
 * the on-screen button flag is set. It shows four effect objects while moving and hides them
 * otherwise.
 */
using UnityEngine;

public class LeftWheelRotation : MonoBehaviour {

	public GameObject FLeft;
	public GameObject Particle2,Particle3,Particle4;

	/// <summary>
	/// Written by GameManager.CheckKeyDown and CheckKeyUp: 1 means held.
	/// </summary>
	public static int ButtonClicked = 0;

	void Start () 
	{
	}

	void Update () 
	{
		if (Input.GetKey (KeyCode.W) || Input.GetKey (KeyCode.S) || ButtonClicked == 1) 
		{
			transform.Rotate (1010 * Time.deltaTime, 0, 0);
			FLeft.SetActive (true);
			Particle2.SetActive (true);
			Particle3.SetActive (true);
			Particle4.SetActive (true);
		} else {
			FLeft.SetActive (false);
			Particle2.SetActive (false);
			Particle3.SetActive (false);
			Particle4.SetActive (false);
		}
	}
}
