using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {

	[Fact]
	public void MenuOpensOnStartPanelWithStagesLockedUntilSaved () {
		Assert.Equal (1f, Time.timeScale);
		Assert.Contains ("AdMob: banner defaultBanner smart at TOP_CENTER shown", Printed);
		Assert.Equal ("(227, 12, 23)", Obj ("MainCamera").transform.position.ToString ());
		Assert.True (Active ("StartPanel"));
		Assert.False (Active ("CarSelectPanel") || Active ("StageSelectPanel") || Active ("LoadingPanel") || Active ("VideoNot"));
		// UStage2 to UStage15 all start active when the prefs file holds no Stage keys.
		for (int k = 2; k <= 15; k++)
			Assert.True (Active ("UStage" + k));

		PlayerPrefs.SetInt ("Stage9", 1);
		// Start again queues a load of build index 0. Its frame clears Host.objects and rebuilds
		// the menu, so the lookups after it find objects built after Stage9 was saved.
		Example.Start ();
		Assert.False (Active ("UStage9"));
		Assert.True (Active ("UStage10"));
	}

	[Fact]
	public void EscapeQuits () {
		// press holds Escape for one frame and then releases it.
		Run ("click GoToCarPanel", "press Escape");
		Assert.True (Host.quit);
	}

	[Fact]
	public void CarPanelBrowsesCarsOneToFourWithTheCamera () {
		Run ("click GoToCarPanel", "wait 3");
		Assert.True (Active ("CarSelectPanel"));
		Assert.Equal (1, MenuManager.TruckSelection);
		Assert.InRange (Obj ("MainCamera").transform.position.x, 195f, 196f);
		Assert.InRange (Obj ("MainCamera").transform.position.y, 7.5f, 7.59f);
		Assert.True (Active ("SelectButton"));
		Assert.False (Active ("UnlockButton"));

		Run ("click Next", "wait 2");
		Assert.InRange (Obj ("MainCamera").transform.position.x, 216f, 216.5f);
		Assert.False (Active ("SelectButton"));
		Assert.True (Active ("UnlockButton"));

		// From car 2, three Nexts are expected to give 4, so the third Next leaves the selection
		// at 4 rather than wrapping. Previous from 4 is then expected to give car 1.
		Run ("click Next", "click Next", "click Next", "wait 3");
		Assert.Equal (4, MenuManager.TruckSelection);
		Assert.InRange (Obj ("MainCamera").transform.position.x, 256.5f, 257f);

		Run ("click Previous");
		Assert.Equal (1, MenuManager.TruckSelection);
		Assert.True (Active ("SelectButton"));
		Assert.False (Active ("UnlockButton"));
	}

	[Fact]
	public void VideoAdUnlocksTheCar () {
		Run ("click GoToCarPanel", "click Next", "click UnlockCars");
		Assert.Contains ("Unity Ads: video ad shown", Printed);
		Assert.Equal (1, PlayerPrefs.GetInt ("Car2"));
		Assert.True (Active ("SelectButton"));
		Assert.False (Active ("UnlockButton"));
	}

	[Fact]
	public void WithNoAdReadyUnlockShowsTheNoticeAndUnlocksNothing () {
		Environment.SetEnvironmentVariable ("GAME_NO_ADS", "1");
		Run ("click GoToCarPanel", "click Next", "click UnlockCars");
		Assert.True (Active ("VideoNot"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Car2"));
		Assert.True (Active ("UnlockButton"));

		Run ("click RemoveVideoNot");
		Assert.False (Active ("VideoNot"));
	}

	[Fact]
	public void SelectingTheCarOpensStagesAndBackShowsTheInterstitialThenStart () {
		Run ("click GoToCarPanel", "click SelectCar4");
		Assert.True (Active ("StageSelectPanel"));
		Assert.False (Active ("CarSelectPanel"));
		// EndsWith makes the banner line the last one printed so far.
		Assert.EndsWith ("AdMob: banner defaultBanner 300x250 at BOTTOM_LEFT shown" + Environment.NewLine, Printed);

		// The click adds one frame and wait 1.9 adds 114, about 1.92 s in all. Wait 0.2 adds 12
		// more, about 2.12 s, so the interstitial is expected between the two.
		Run ("click BackToCarPanel", "wait 1.9");
		Assert.True (Active ("LoadingPanel"));
		Assert.False (Active ("StageSelectPanel"));
		Assert.DoesNotContain ("AdMob: interstitial shown", Printed);
		Run ("wait 0.2");
		Assert.Contains ("AdMob: interstitial shown", Printed);
		Assert.True (Active ("LoadingPanel"));
		Run ("wait 1");
		Assert.False (Active ("LoadingPanel"));
		Assert.True (Active ("StartPanel"));
	}

	[Fact]
	public void PickingAStageLoadsTheStageScene () {
		// The panel is kept before the click because the frame after it loads scene 2 and clears
		// Host.objects.
		GameObject loadingPanel = Obj ("LoadingPanel");
		Run ("click Stage3");
		Assert.Contains ("AdMob: interstitial shown", Printed);
		Assert.Contains ("AdMob: banner defaultBanner 300x250 at BOTTOM_LEFT shown", Printed);
		Assert.True (loadingPanel.activeSelf);
		Assert.Equal (2, Host.scene);
		Assert.True (Active ("Stage3"));
	}

	[Fact]
	public void LinksHandTheirUrlToTheHost () {
		Run ("click RateUs", "click PrivacyLink", "click FreeStage", "click RateUs");
		Assert.Contains ("Open URL: https://play.google.com/store/apps/details?id=com.example.drivinggame", Printed);
		Assert.Contains ("Open URL: https://privacy.example/privacy-policy/", Printed);
		Assert.Contains ("Open URL: https://play.google.com/store/apps/details?id=com.example.beachbikesimulator", Printed);
	}
}
