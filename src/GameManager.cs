/*
 * Controls the in-game scene around the race. Start activates the stage object chosen in the menu,
 * sets time back to normal and shows the banner ad. Pause and Resume freeze and unfreeze time,
 * swap the banner's size and toggle the pause and game-pad panels. BackToMenu and Next load scene
 * 0, and Next also sets static flags first. Restart reloads scene 2. CheckKeyDown and CheckKeyUp
 * forward a held on-screen button to LeftWheelRotation through a static field.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Set to 1 only by Next, just before the menu scene loads. Start sets it back to 0.
	/// </summary>
	public static int GoToStagePanel = 0;

	public GameObject Stage1, Stage2, Stage3, Stage4, Stage5, Stage6, Stage7, Stage8, Stage9, Stage10, Stage11, Stage12, Stage13, Stage14, Stage15;
	public GameObject PausePanel, GamePadPanel, FailPanel;

	/// <summary>
	/// Set by Next from MenuManager.TruckSelection before the menu scene loads.
	/// </summary>
	public static int SelectedCar;

	void Start () 
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		Heyzap.HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", 0);
		Heyzap.HZVideoAd.fetch();
		Heyzap.HZInterstitialAd.fetch();
		AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();
		admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_UNIT_ID", "YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		admob.Admob.Instance().loadInterstitial();
		admob.Admob.Instance().showBannerRelative (admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0 , "defaultBanner");

		// Needed because completing a stage leaves timeScale at 0.1 and Pause leaves it at 0, and
		// that value carries over into a reloaded scene.
		Time.timeScale = 1f;
		GoToStagePanel = 0;
		PausePanel.SetActive (false);
		FailPanel.SetActive (false);
		// All fifteen stages are hidden first, so at most one is active. If StageSelection is
		// outside 1–15, none is.
		Stage1.SetActive (false);
		Stage2.SetActive (false);
		Stage3.SetActive (false);
		Stage4.SetActive (false);
		Stage5.SetActive (false);
		Stage6.SetActive (false);
		Stage7.SetActive (false);
		Stage8.SetActive (false);
		Stage9.SetActive (false);
		Stage10.SetActive (false);
		Stage11.SetActive (false);
		Stage12.SetActive (false);
		Stage13.SetActive (false);
		Stage14.SetActive (false);
		Stage15.SetActive (false);
		if (MenuManager.StageSelection == 1) {
			Stage1.SetActive (true);
		}
		if (MenuManager.StageSelection == 2) {
			Stage2.SetActive (true);
		}
		if (MenuManager.StageSelection == 3) {
			Stage3.SetActive (true);
		}
		if (MenuManager.StageSelection == 4) {
			Stage4.SetActive (true);
		}
		if (MenuManager.StageSelection == 5) {
			Stage5.SetActive (true);
		}
		if (MenuManager.StageSelection == 6) {
			Stage6.SetActive (true);
		}
		if (MenuManager.StageSelection == 7) {
			Stage7.SetActive (true);
		}
		if (MenuManager.StageSelection == 8) {
			Stage8.SetActive (true);
		}
		if (MenuManager.StageSelection == 9) {
			Stage9.SetActive (true);
		}
		if (MenuManager.StageSelection == 10) {
			Stage10.SetActive (true);
		}
		if (MenuManager.StageSelection == 11) {
			Stage11.SetActive (true);
		}
		if (MenuManager.StageSelection == 12) {
			Stage12.SetActive (true);
		}
		if (MenuManager.StageSelection == 13) {
			Stage13.SetActive (true);
		}
		if (MenuManager.StageSelection == 14) {
			Stage14.SetActive (true);
		}
		if (MenuManager.StageSelection == 15) {
			Stage15.SetActive (true);
		}		
	}

	void Update ()
	{}

	public void Pause()
	{
		// Unlike the finish ad in CarCollision, this chain has no AdMob interstitial.
		if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
			UnityEngine.Advertisements.Advertisement.Show ();
		} else if (AppLovin.IsPreloadedInterstitialVideo ()) {
			AppLovin.ShowInterstitial ();
			AppLovin.PreloadInterstitial ();
		}  else if (Heyzap.HZInterstitialAd.isAvailable ()) {	
			Heyzap.HZInterstitialAd.show ();
		} else if (Heyzap.HZVideoAd.isAvailable ()) {
			Heyzap.HZVideoAd.show ();
		}

		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().showBannerRelative(new admob.AdSize(300, 250), admob.AdPosition.TOP_LEFT, 0, "defaultBanner");
		PausePanel.SetActive (true);
		GamePadPanel.SetActive (false);
		// A timeScale of 0 stops physics and scaled-time coroutine waits until Resume sets it back
		// to 1.
		Time.timeScale=0f;
	}

	public void Resume()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().showBannerRelative (admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0 , "defaultBanner");
		Time.timeScale=1f;
		PausePanel.SetActive (false);
		GamePadPanel.SetActive (true);
	}

	public void BackToMenu()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		Application.LoadLevel (0);
	}

	public void Next()
	{
		admob.Admob.Instance().removeNativeBanner("Native1");
		admob.Admob.Instance().removeNativeBanner("Native2");
		admob.Admob.Instance().removeNativeBanner("Native3");
		GoToStagePanel =1 ;
		SelectedCar = MenuManager.TruckSelection;
		Application.LoadLevel (0);
	}

	public void Restart()
	{
		admob.Admob.Instance().removeNativeBanner("Native1");
		admob.Admob.Instance().removeNativeBanner("Native2");
		admob.Admob.Instance().removeNativeBanner("Native3");
		// The banner is shown before the reload, and the new scene's Start removes it and shows it
		// again.
		admob.Admob.Instance().showBannerRelative (admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0 , "defaultBanner");
		Time.timeScale=1f;
		PausePanel.SetActive (false);
		FailPanel.SetActive (false);
		GamePadPanel.SetActive (true);
		Application.LoadLevel (2);
	}

	public void CheckKeyDown(){
		// These two methods are meant to be wired to the press and release of a UI button;
		// LeftWheelRotation reads the flag each frame.
		LeftWheelRotation.ButtonClicked = 1;
	}

	public void CheckKeyUp(){
		LeftWheelRotation.ButtonClicked = 0;
	}

	public void RateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.beachbikesimulator");
	}
}
