/*
 * Runs one stage of the checkpoint race and the effects of driving through water. Start picks this
 * stage's block in the shared CP array and its checkpoint count from MenuManager.StageSelection,
 * and it prepares several ad networks. OnTriggerEnter is a coroutine that Unity starts on each
 * trigger contact; it branches on the other collider's tag. Water contacts swap the wheel models
 * and play a timed splash. Checkpoint contacts advance the static index n, and the finish trigger
 * shows the completion panel, an ad and the unlock for the next stage. Terrain contacts restore
 * the ground wheels.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CarCollision : MonoBehaviour {


	public GameObject GroundWheel, WaterWheel, WaterSplash, WaterSplashOnScreen, Wipers;
	public GameObject WheelSplash;
	public GameObject CompeletPanel, GamePanel;

	public GameObject Arrow;
	public Text CheckPointLeftText;

	/// <summary>
	/// All stages share this one array, each stage's checkpoints in a consecutive block, so n must
	/// stay within its stage's block plus the one entry after it.
	/// </summary>
	public GameObject[] CP;
	/// <summary>
	/// Static, so it survives scene reloads; Start must set it again for every stage.
	/// </summary>
	public static int n = 0;
	/// <summary>
	/// CheckWheelSplash is 1 only between a water contact and the next terrain contact.
	/// CheckPointCheckLeft is the number shown on screen.
	/// </summary>
	int CheckWheelSplash, CheckPointCheckLeft;
	int CheckinWater;

	void Start () 
	{
		Heyzap.HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", 0);
		Heyzap.HZVideoAd.fetch();
		Heyzap.HZInterstitialAd.fetch();
		AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();
		admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_UNIT_ID", "YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		admob.Admob.Instance().loadInterstitial();
		Arrow.SetActive (true);
		CompeletPanel.SetActive (false);
		GroundWheel.SetActive (true);
		WaterWheel.SetActive (false);
		WaterSplash.SetActive(false);
		WaterSplashOnScreen.SetActive(false);
		Wipers.SetActive(false);

		// Stages 1–5 have 3 checkpoints each, 6–10 have 4 and 11–15 have 5. Each start index is
		// the previous start plus the previous count: stage 6 starts at 12 + 3 = 15, and stage 11
		// at 31 + 4 = 35. Any other selection leaves n at its last static value and the count at
		// 0.
		if (MenuManager.StageSelection == 1) {
			n = 0;
			CheckPointCheckLeft = 3;
		}
		if (MenuManager.StageSelection == 2) {
			n = 3;
			CheckPointCheckLeft = 3;
		}
		if (MenuManager.StageSelection == 3) {
			n = 6;
			CheckPointCheckLeft = 3;
		}
		if (MenuManager.StageSelection == 4) {
			n = 9;
			CheckPointCheckLeft = 3;
		}
		if (MenuManager.StageSelection == 5) {
			n = 12;
			CheckPointCheckLeft = 3;
		}

		if (MenuManager.StageSelection == 6) {
			n = 15;
			CheckPointCheckLeft = 4;
		}
		if (MenuManager.StageSelection == 7) {
			n = 19;
			CheckPointCheckLeft = 4;
		}
		if (MenuManager.StageSelection == 8) {
			n = 23;
			CheckPointCheckLeft = 4;
		}
		if (MenuManager.StageSelection == 9) {
			n = 27;
			CheckPointCheckLeft = 4;
		}
		if (MenuManager.StageSelection == 10) {
			n = 31;
			CheckPointCheckLeft = 4;
		}

		if (MenuManager.StageSelection == 11) {
			n = 35;
			CheckPointCheckLeft = 5;
		}
		if (MenuManager.StageSelection == 12) {
			n = 40;
			CheckPointCheckLeft = 5;
		}
		if (MenuManager.StageSelection == 13) {
			n = 45;
			CheckPointCheckLeft = 5;
		}
		if (MenuManager.StageSelection == 14) {
			n = 50;
			CheckPointCheckLeft = 5;
		}
		if (MenuManager.StageSelection == 15) {
			n = 55;
			CheckPointCheckLeft = 5;
		}

		if (MenuManager.StageSelection != 0) {
			CheckPointLeftText.text = "C h e c k P o i n t  : " + CheckPointCheckLeft;
		}
	}
		
	void Update()
	{	
		// WheelSplash is only ever switched on here, on the frame W goes down.
		if (CheckWheelSplash == 1) {
			if (Input.GetKeyDown (KeyCode.W)) {
				WheelSplash.SetActive (true);
			}
		}
	}

	IEnumerator OnTriggerEnter(Collider col)
	{
		// The CheckinWater guard stops a second water collider from restarting the sequence before
		// terrain resets it. The waits run on scaled time: the splash shows at 0 s, the screen
		// splash at 0.4 s and the wipers at 0.5 s. The splash hides at 1.5 s, then the screen
		// splash and wipers at 2.5 s.
		if (col.gameObject.tag == "Water" && CheckinWater == 0) {
			CheckWheelSplash = 1;
			CheckinWater = 1;
			GroundWheel.SetActive (false);
			WaterWheel.SetActive (true);
			WaterSplash.SetActive(true);
			yield return new WaitForSeconds (0.4f);
			WaterSplashOnScreen.SetActive(true);
			yield return new WaitForSeconds (0.1f);
			Wipers.SetActive(true);
			yield return new WaitForSeconds (1f);
			WaterSplash.SetActive(false);
			yield return new WaitForSeconds (1f);
			WaterSplashOnScreen.SetActive(false);
			Wipers.SetActive(false);
		}


		if (col.gameObject.tag == "CP") {
			// The collider is disabled before the wait, so further contacts during the 0.3 s delay
			// cannot count this checkpoint twice.
			CP[n].GetComponent<BoxCollider>().enabled = false;
			yield return new WaitForSeconds (0.3f);
			CP [n].SetActive (false);
			// After a stage's last checkpoint, n points to the first entry of the next block. For
			// stage 1, three passes take n from 0 to 3. The finish branch hides that entry, so for
			// stage 15 the array needs an element at index 60.
			n++;
			CP [n].GetComponent<SpriteRenderer>().enabled = true;
			CP [n].GetComponent<BoxCollider>().enabled = true;
			CheckPointCheckLeft--;
			if (MenuManager.StageSelection != 0) {
				CheckPointLeftText.text = "C h e c k P o i n t  : " + CheckPointCheckLeft;
			}
		}

		if (col.gameObject.tag == "Compeletor") {
			CP [n].SetActive (false);
			Arrow.SetActive (false);
			CompeletPanel.SetActive (true);
			GamePanel.SetActive (false);

			// This wait ends before timeScale drops to 0.1 below, so at normal speed it lasts one
			// second.
			yield return new WaitForSeconds (1f);

			// Only the first ready ad in this order is shown. The AppLovin one is preloaded again
			// right after it is used.
			if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
				UnityEngine.Advertisements.Advertisement.Show ();
			} else if (AppLovin.IsPreloadedInterstitialVideo ()) {
				AppLovin.ShowInterstitial ();
				AppLovin.PreloadInterstitial ();
			} else if (admob.Admob.Instance().isInterstitialReady ()) {
				admob.Admob.Instance().showInterstitial ();
			} else if (Heyzap.HZInterstitialAd.isAvailable ()) {	
				Heyzap.HZInterstitialAd.show ();
			} else if (Heyzap.HZVideoAd.isAvailable ()) {
				Heyzap.HZVideoAd.show ();
			}
			admob.Admob.Instance().removeBanner("defaultBanner");
			admob.Admob.Instance().showBannerRelative(new admob.AdSize(300, 250), admob.AdPosition.TOP_LEFT, 0, "defaultBanner");

			// Completing stage k sets the key "Stage" + (k + 1) to 1; stage 15 unlocks nothing.
			if (MenuManager.StageSelection == 1) {
				PlayerPrefs.SetInt ("Stage2", 1);
			}	
			if (MenuManager.StageSelection == 2) {
				PlayerPrefs.SetInt ("Stage3", 1);
			}	
			if (MenuManager.StageSelection == 3) {
				PlayerPrefs.SetInt ("Stage4", 1);
			}	
			if (MenuManager.StageSelection == 4) {
				PlayerPrefs.SetInt ("Stage5", 1);
			}	
			if (MenuManager.StageSelection == 5) {
				PlayerPrefs.SetInt ("Stage6", 1);
			}	
			if (MenuManager.StageSelection == 6) {
				PlayerPrefs.SetInt ("Stage7", 1);
			}	
			if (MenuManager.StageSelection == 7) {
				PlayerPrefs.SetInt ("Stage8", 1);
			}	
			if (MenuManager.StageSelection == 8) {
				PlayerPrefs.SetInt ("Stage9", 1);
			}	
			if (MenuManager.StageSelection == 9) {
				PlayerPrefs.SetInt ("Stage10", 1);
			}	
			if (MenuManager.StageSelection == 10) {
				PlayerPrefs.SetInt ("Stage11", 1);
			}		
			if (MenuManager.StageSelection == 11) {
				PlayerPrefs.SetInt ("Stage12", 1);
			}	
			if (MenuManager.StageSelection == 12) {
				PlayerPrefs.SetInt ("Stage13", 1);
			}	
			if (MenuManager.StageSelection == 13) {
				PlayerPrefs.SetInt ("Stage14", 1);
			}	
			if (MenuManager.StageSelection == 14) {
				PlayerPrefs.SetInt ("Stage15", 1);
			}		
			// Slows the scene to a tenth of normal speed behind the completion panel;
			// GameManager.Start sets it back to 1 on the next load.
			Time.timeScale=0.1f;
		}
		if (col.gameObject.tag == "Terrain") {
			CheckinWater = 0;
			CheckWheelSplash = 0;
			GroundWheel.SetActive (true);
			WaterWheel.SetActive (false);
		}
	}
}
