/*
 * Animates a checkpoint marker. Update spins it about its local z axis at 200 degrees per second.
 * A coroutine started once in Start moves it up and down in an endless loop.
 */
using UnityEngine;
using System.Collections;

public class CheckPointAnimate : MonoBehaviour {

	void Start () 
	{
		StartCoroutine (AnimateFunction());
	}

	void Update () 
	{
		transform.Rotate (0, 0, 200 * Time.deltaTime);
	}

	IEnumerator AnimateFunction () 
	{
		// Each step moves 2 × deltaTime along local y. The loop makes seven steps up and then
		// eight steps down. Translate works in local space by default, so the direction of each
		// step follows the current spin. A 0.01 s wait ends no sooner than the next frame, so at
		// typical frame rates each step takes one frame.
		while(true) 
		{
			transform.Translate (0, 2 * Time.deltaTime, 0);
			yield return new WaitForSeconds (0.01f);
			transform.Translate (0, 2 * Time.deltaTime, 0);
			yield return new WaitForSeconds (0.01f);
			transform.Translate (0, 2 * Time.deltaTime, 0);
			yield return new WaitForSeconds (0.01f);
			transform.Translate (0, 2 * Time.deltaTime, 0);
			yield return new WaitForSeconds (0.01f);
			transform.Translate (0, 2 * Time.deltaTime, 0);
			yield return new WaitForSeconds (0.01f);
			transform.Translate (0, 2 * Time.deltaTime, 0);
			yield return new WaitForSeconds (0.01f);
			transform.Translate (0, 2 * Time.deltaTime, 0);
			yield return new WaitForSeconds (0.01f);
			transform.Translate (0, -2 * Time.deltaTime, 0);
			yield return new WaitForSeconds (0.01f);
			transform.Translate (0, -2 * Time.deltaTime, 0);
			yield return new WaitForSeconds (0.01f);
			transform.Translate (0, -2 * Time.deltaTime, 0);
			yield return new WaitForSeconds (0.01f);
			transform.Translate (0, -2 * Time.deltaTime, 0);
			yield return new WaitForSeconds (0.01f);
			transform.Translate (0, -2 * Time.deltaTime, 0);
			yield return new WaitForSeconds (0.01f);
			transform.Translate (0, -2 * Time.deltaTime, 0);
			yield return new WaitForSeconds (0.01f);
			transform.Translate (0, -2 * Time.deltaTime, 0);
			yield return new WaitForSeconds (0.01f);
			transform.Translate (0, -2 * Time.deltaTime, 0);
			yield return new WaitForSeconds (0.01f);
		}
	}
}
