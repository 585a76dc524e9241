using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShowGameObjects : MonoBehaviour {
	public GameObject GameComplete;

	// Use this for initialization
	void Start () {
		
		// The completion panel is shown as soon as this component starts.
		GameComplete.SetActive(true);
		
		}
	
	
	// Update is called once per frame
	void Update () {
		
		}
}
