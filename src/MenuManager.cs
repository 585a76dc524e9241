/*
 * Drives the main menu. On load it sets up ad banners and an interstitial, opens either the start
 * panel or the stage panel, and hides the lock overlay of each stage whose saved flag is 1. Update
 * then moves the camera between vehicle positions according to TruckSelection, which Next and
 * Previous change, and picks the Select or Unlock button from saved Car flags that UnlockCars sets
 * after a video. Each stage button writes the static StageSelection and loads scene index 2, where
 * LookAtCP reads that value, since static fields keep their values across scene loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class MenuManager : MonoBehaviour {
	
	/// <summary>
	/// Static, so later scenes read the same value. At 0 the camera stays still, and 1 to 4 each
	/// select a camera movement in Update.
	/// </summary>
	public static int TruckSelection = 0;
	public static int StageSelection;
	public GameObject CarSelectPanel;
	public GameObject StageSelectPanel;
	public GameObject StartPanel;
	public GameObject LoadingPanel;
	public GameObject MainCamera;
	public GameObject SelectButton;
	public GameObject UnlockButton;
	/// <summary>
	/// Overlays for stages 2 to 15. Start shows each one unless its PlayerPrefs key StageN is 1;
	/// stage 1 has no overlay.
	/// </summary>
	public GameObject UStage2;
	public GameObject UStage3;
	public GameObject UStage4;
	public GameObject UStage5;
	public GameObject UStage6;
	public GameObject UStage7;
	public GameObject UStage8;
	public GameObject UStage9;
	public GameObject UStage10;
	public GameObject UStage11;
	public GameObject UStage12;
	public GameObject UStage13;
	public GameObject UStage14;
	public GameObject UStage15;
	public GameObject VideoNot;

	// Use this for initialization
	void Start () {
		
		// Puts time scale back to 1 so the Time.deltaTime moves in Update and the WaitForSeconds
		// delays in ShowBack run at normal speed.
		Time.timeScale = 1f;
		
		Advertisement.Initialize ("UNITY_ADS_GAME_ID");

		admob.Admob.Instance().initAdmob("ADMOB_BANNER_UNIT_ID","ADMOB_INTERSTITIAL_UNIT_ID");
		
		admob.Admob.Instance().loadInterstitial();

		// The banner named defaultBanner is removed before a new one is shown under the same name;
		// every banner swap in this class follows that order.
		admob.Admob.Instance().removeBanner("defaultBanner");
		
		
		admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner,admob.AdPosition.TOP_CENTER,0,"defaultBanner");
		
		TruckSelection = 0;
		VideoNot.SetActive(false);
		MainCamera.transform.position = new Vector3(227,12,23);
		// When GameManager.GoToStagePanel is 1, the menu opens straight on the stage panel with
		// GameManager.SelectedCar restored. The flag is then cleared, so the next plain load shows
		// the start panel.
		if (GameManager.GoToStagePanel == 1) {
			LoadingPanel.SetActive (false);
			StartPanel.SetActive (false);
			CarSelectPanel.SetActive (false);
			StageSelectPanel.SetActive (true);
			TruckSelection = GameManager.SelectedCar;
			GameManager.GoToStagePanel = 0;
		} else {
			LoadingPanel.SetActive (false);
			StartPanel.SetActive (true);
			CarSelectPanel.SetActive (false);
			StageSelectPanel.SetActive (false);
		}
		// PlayerPrefs.GetInt returns 0 for a key never saved, so on a fresh install every overlay
		// from 2 to 15 is shown.
		if(PlayerPrefs.GetInt("Stage2")==1){
			UStage2.SetActive(false);
			}
			else{
			UStage2.SetActive(true);
			}
		if(PlayerPrefs.GetInt("Stage3")==1){
			UStage3.SetActive(false);
			}
			else{
			UStage3.SetActive(true);
			}
		if(PlayerPrefs.GetInt("Stage4")==1){
			UStage4.SetActive(false);
			}
			else{
			UStage4.SetActive(true);
			}
		if(PlayerPrefs.GetInt("Stage5")==1){
			UStage5.SetActive(false);
			}
			else{
			UStage5.SetActive(true);
			}
		if(PlayerPrefs.GetInt("Stage6")==1){
			UStage6.SetActive(false);
			}
			else{
			UStage6.SetActive(true);
			}
		if(PlayerPrefs.GetInt("Stage7")==1){
			UStage7.SetActive(false);
			}
			else{
			UStage7.SetActive(true);
			}
		if(PlayerPrefs.GetInt("Stage8")==1){
			UStage8.SetActive(false);
			}
			else{
			UStage8.SetActive(true);
			}
		if(PlayerPrefs.GetInt("Stage9")==1){
			UStage9.SetActive(false);
			}
			else{
			UStage9.SetActive(true);
			}
		if(PlayerPrefs.GetInt("Stage10")==1){
			UStage10.SetActive(false);
			}
			else{
			UStage10.SetActive(true);
			}
		if(PlayerPrefs.GetInt("Stage11")==1){
			UStage11.SetActive(false);
			}
			else{
			UStage11.SetActive(true);
			}
		if(PlayerPrefs.GetInt("Stage12")==1){
			UStage12.SetActive(false);
			}
			else{
			UStage12.SetActive(true);
			}
		if(PlayerPrefs.GetInt("Stage13")==1){
			UStage13.SetActive(false);
			}
			else{
			UStage13.SetActive(true);
			}
		if(PlayerPrefs.GetInt("Stage14")==1){
			UStage14.SetActive(false);
			}
			else{
			UStage14.SetActive(true);
			}
		if(PlayerPrefs.GetInt("Stage15")==1){
			UStage15.SetActive(false);
			}
			else{
			UStage15.SetActive(true);
			}
		}
		
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
			}
		// While the camera is above y 7.587192, it moves by (-14, -3, 17) units per second along
		// its own axes, pausing only while x is strictly between 196 and 196.5. Once lower, it
		// slides along its own x at 38 units per second until world x drops below 196. Translate
		// uses local axes, so these directions match world directions only when the camera is
		// unrotated.
		if (TruckSelection == 1) {
			if (MainCamera.transform.position.y > 7.587192f) {
				SelectButton.SetActive (true);
				UnlockButton.SetActive (false);
				if (MainCamera.transform.position.x > 196 && MainCamera.transform.position.x < 196.5f) {

				} else {
					MainCamera.transform.Translate (-14 * Time.deltaTime, -3 * Time.deltaTime, 17 * Time.deltaTime);
				}
				if (MainCamera.transform.position.x == 196)
					MainCamera.transform.position = new Vector3 (196, 7.65f, 49);

			} else if (MainCamera.transform.position.x >= 196) {
					MainCamera.transform.Translate (-38 * Time.deltaTime, 0, 0);
			}
		}
		// Vehicles 2 to 4 show Unlock until their CarN flag is 1. Each moves the camera along its
		// own x at 18 units per second while world x is at most 216, 236 or 256.5 respectively.
		if (TruckSelection == 2) {
			if (PlayerPrefs.GetInt ("Car2") != 1) {
				SelectButton.SetActive (false);
				UnlockButton.SetActive (true);
			} else if (PlayerPrefs.GetInt ("Car2") == 1) {
				SelectButton.SetActive (true);
				UnlockButton.SetActive (false);
			}

			if (MainCamera.transform.position.x <= 216)
				MainCamera.transform.Translate (18 * Time.deltaTime, 0, 0);
		}

		if (TruckSelection == 3) {


			if (PlayerPrefs.GetInt ("Car3") != 1) {
				SelectButton.SetActive (false);
				UnlockButton.SetActive (true);
			} else if (PlayerPrefs.GetInt ("Car3") == 1) {
				SelectButton.SetActive (true);
				UnlockButton.SetActive (false);
			}

			if (MainCamera.transform.position.x <= 236)
				MainCamera.transform.Translate (18 * Time.deltaTime, 0, 0);
		}
		if (TruckSelection == 4) {


			if (PlayerPrefs.GetInt ("Car4") != 1) {
				SelectButton.SetActive (false);
				UnlockButton.SetActive (true);
			} else if (PlayerPrefs.GetInt ("Car4") == 1) {
				SelectButton.SetActive (true);
				UnlockButton.SetActive (false);
			}

			if (MainCamera.transform.position.x <= 256.5f)
				MainCamera.transform.Translate (18 * Time.deltaTime, 0, 0);
		}
	}
	
	
	/// <summary>
	/// Swaps the top banner for a 300 by 250 banner at the bottom left and moves on to stage
	/// selection, keeping TruckSelection.
	/// </summary>
	public void SelectCar4(){

		admob.Admob.Instance().removeBanner("defaultBanner");
		
		
		admob.Admob.Instance().showBannerRelative(new admob.AdSize(300,250),admob.AdPosition.BOTTOM_LEFT,0,"defaultBanner");
		CarSelectPanel.SetActive (false);
			StageSelectPanel.SetActive (true);
		
		}
		
	/// <summary>
	/// The shared tail of every stage button. It re-initialises admob, shows the larger banner and
	/// the loading panel, then loads the scene at build index 2.
	/// </summary>
	void ShowLoadingAdsInGame(){
		admob.Admob.Instance().removeBanner("defaultBanner");

		admob.Admob.Instance().initAdmob("ADMOB_BANNER_UNIT_ID","ADMOB_INTERSTITIAL_UNIT_ID");
		
		admob.Admob.Instance().showBannerRelative(new admob.AdSize(300,250),admob.AdPosition.BOTTOM_LEFT,0,"defaultBanner");
				LoadingPanel.SetActive (true);
				Application.LoadLevel (2);
		}
		
		
	/// <summary>
	/// Stages 1 and 2 set StageSelection before the interstitial call and the others after it. Both
	/// orders finish before the scene loads, so LookAtCP reads the same value either way.
	/// </summary>
	public void Stage1(){
			StageSelection = 1;
			admob.Admob.Instance().showInterstitial();	
				ShowLoadingAdsInGame ();
		}
	public void Stage2(){
		StageSelection = 2;
		admob.Admob.Instance().showInterstitial();	

		ShowLoadingAdsInGame();
		}
	public void Stage3(){
		admob.Admob.Instance().showInterstitial();	
		StageSelection = 3;
		ShowLoadingAdsInGame(); 
		}
	public void Stage4(){
		admob.Admob.Instance().showInterstitial();	
		StageSelection = 4;
		ShowLoadingAdsInGame(); 
		
		}
	public void Stage5(){
		admob.Admob.Instance().showInterstitial();	
		StageSelection = 5;
		ShowLoadingAdsInGame(); 
		
		}
	public void Stage6(){
		admob.Admob.Instance().showInterstitial();	
		StageSelection = 6;
		ShowLoadingAdsInGame(); 
		
		}
	public void Stage7(){
		admob.Admob.Instance().showInterstitial();	
		StageSelection = 7;
		ShowLoadingAdsInGame(); 
		
		}
	public void Stage8(){
		admob.Admob.Instance().showInterstitial();	
		StageSelection = 8;
		ShowLoadingAdsInGame(); 
		
		}
	public void Stage9(){
		admob.Admob.Instance().showInterstitial();	
		StageSelection = 9;
		ShowLoadingAdsInGame(); 
		
		}
	public void Stage10(){
		admob.Admob.Instance().showInterstitial();	
		StageSelection = 10;
		ShowLoadingAdsInGame(); 
		
		}
	public void Stage11(){
		admob.Admob.Instance().showInterstitial();	
		StageSelection = 11;
		ShowLoadingAdsInGame(); 
		
		}
	public void Stage12(){
		admob.Admob.Instance().showInterstitial();	
		StageSelection = 12;
		ShowLoadingAdsInGame(); 
		
		}
	public void Stage13(){
		admob.Admob.Instance().showInterstitial();	
		StageSelection = 13;
		ShowLoadingAdsInGame(); 
		
		}
	public void Stage14(){
		admob.Admob.Instance().showInterstitial();	
		StageSelection = 14;
		ShowLoadingAdsInGame(); 
		
		}
	public void Stage15(){
		admob.Admob.Instance().showInterstitial();	
		StageSelection = 15;
		ShowLoadingAdsInGame(); 
		
		}
	/// <summary>
	/// StageSelection 0 matches no block in LookAtCP, so in this mode that script never turns its
	/// object.
	/// </summary>
	public void FreeStage()
	{
		admob.Admob.Instance().showInterstitial();	
		StageSelection = 0;
		ShowLoadingAdsInGame(); 
	}
	/// <summary>
	/// Raises TruckSelection from 0 to 1 on first entry so Update starts the vehicle 1 move; a
	/// value restored from GameManager is kept.
	/// </summary>
	public void GoToCarPanel(){
		if (TruckSelection == 0) {
			TruckSelection++;
		}
		StartPanel.SetActive (false);
		CarSelectPanel.SetActive (true);
		StageSelectPanel.SetActive (false);
		}
		public void BackToCarPanel(){

			admob.Admob.Instance().removeBanner("defaultBanner");
			
			
			admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner,admob.AdPosition.TOP_CENTER,0,"defaultBanner");
			StartCoroutine (ShowBack ());
		}
	/// <summary>
	/// WaitForSeconds counts scaled time: two seconds of loading panel, then the interstitial, then
	/// one more second before the start panel returns.
	/// </summary>
	IEnumerator ShowBack() 
	{  StageSelectPanel.SetActive (false);
		LoadingPanel.SetActive (true);
		yield return new WaitForSeconds(2);
		admob.Admob.Instance().showInterstitial();
		yield return new WaitForSeconds (1);
		LoadingPanel.SetActive (false);
		StartPanel.SetActive (true);
	}
	
	public void Next(){

			if (TruckSelection < 4) {
				TruckSelection++;
			}
		}
		
	/// <summary>
	/// Jumps straight back to vehicle 1 rather than one step, and shows Select at once because
	/// vehicle 1 has no unlock check.
	/// </summary>
	public void Previous(){
		SelectButton.SetActive(true);
		UnlockButton.SetActive(false);

			TruckSelection = 1;
		
		}
	/// <summary>
	/// For vehicles 2 to 4, a ready video is shown and CarN is stored as 1 right after Show is
	/// called. The next Update then swaps Unlock for Select. With no video ready, VideoNot appears
	/// until RemoveVideoNot hides it.
	/// </summary>
	public void UnlockCars(){
		if (TruckSelection == 2) {
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
				PlayerPrefs.SetInt ("Car2", 1);

			} else {
				VideoNot.SetActive (true);
			}
		
		}

	if (TruckSelection == 3) {
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
			PlayerPrefs.SetInt ("Car3", 1);

		} else {
			VideoNot.SetActive (true);
		}

	}
	if (TruckSelection == 4) {
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
			PlayerPrefs.SetInt ("Car4", 1);

		} else {
			VideoNot.SetActive (true);
		}
	
	}
	}
	public void RemoveVideoNot()
	{
		VideoNot.SetActive (false);
	}
	public void RateUs(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.drivinggame");
	}

	public void PrivacyLink(){
		Application.OpenURL ("https://privacy.example/privacy-policy/");
	}



}
