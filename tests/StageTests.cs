/*
 * Plays stages from the menu by click StageN and checks checkpoints, the arrow, panels, time
 * scale, steering flags, wheel and water effects, and printed lines. Stage k owns the checkpoints
 * from entry k-1 of Example's StageFirstCheckPoints up to the next entry, and only the first of
 * them starts hittable. Directions are compared in degrees.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using V = System.Numerics.Vector3;

public class StageTests : GameTest {

	static string CheckPointText { get { return Obj ("CheckPointLeftText").GetComponent<Text> ().text; } }

	/// <summary>
	/// Passes when the Arrow's forward lies within 0.1 degree of the line to the checkpoint.
	/// </summary>
	static void AssertArrowFaces (string checkPoint) {
		V toCheckPoint = Vec (Obj (checkPoint).transform.position) - Vec (Obj ("Arrow").transform.position);
		Assert.InRange (Degrees (Vec (Obj ("Arrow").transform.forward), toCheckPoint), 0, 0.1);
	}

	/// <summary>
	/// All four cars must carry the same two flags, and the Right and Left objects must be active
	/// exactly when buttons is true.
	/// </summary>
	static void AssertSteering (bool wheel, bool tilt, bool buttons) {
		foreach (string car in new[] { "RedCar", "BlackCar", "BlueCar", "YellowCar" }) {
			Assert.Equal (wheel, Obj (car).GetComponent<RCCCarControllerV2> ().steeringWheelControl);
			Assert.Equal (tilt, Obj (car).GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer);
		}
		Assert.Equal (buttons, Active ("Right"));
		Assert.Equal (buttons, Active ("Left"));
	}

	[Fact]
	public void StageStartsWithOnlyItsObjectAndItsFirstCheckPoint () {
		Run ("click Stage7");
		Assert.EndsWith ("AdMob: banner defaultBanner 320x50 at TOP_LEFT shown" + Environment.NewLine, Printed);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Active ("PausePanel") || Active ("FailPanel"));
		for (int k = 1; k <= 15; k++)
			Assert.Equal (k == 7, Active ("Stage" + k));
		// Stage 7 starts at entry 6, which is 19, and stage 8 starts at 23, so 19 to 22 leave four
		// checkpoints.
		Assert.Equal (19, CarCollision.n);
		Assert.Equal ("C h e c k P o i n t  : 4", CheckPointText);

		Run ("click BackToMenu", "click FreeStage");
		Assert.DoesNotContain (Enumerable.Range (1, 15), k => Active ("Stage" + k));
		Assert.Equal ("", CheckPointText);
	}

	[Fact]
	public void PauseFreezesTheStageBehindAnAdAndResumeUndoesIt () {
		// Pause is expected to set time scale 0, which zeroes Time.deltaTime and stops Host's
		// coroutine clock.
		Run ("click Stage1", "click Pause");
		Assert.Contains ("Unity Ads: video ad shown", Printed);
		Assert.EndsWith ("AdMob: banner defaultBanner 300x250 at TOP_LEFT shown" + Environment.NewLine, Printed);
		Assert.True (Active ("PausePanel"));
		Assert.False (Active ("GamePadPanel"));
		Assert.Equal (0f, Time.timeScale);

		Run ("click Resume");
		Assert.EndsWith ("AdMob: banner defaultBanner 320x50 at TOP_LEFT shown" + Environment.NewLine, Printed);
		Assert.False (Active ("PausePanel"));
		Assert.True (Active ("GamePadPanel"));
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void NextReturnsToTheStagePanelWithTheCarRestartReloadsBackToMenuOpensStart () {
		// Click calls the first behaviour that declares the method, so this Next reaches the
		// stage's handler. TruckSelection is static and keeps car 2 across the scene loads.
		Run ("click GoToCarPanel", "click Next", "click SelectCar4", "click Stage1", "click Next");
		Assert.Equal (0, Host.scene);
		Assert.True (Active ("StageSelectPanel"));
		Assert.False (Active ("StartPanel"));
		Assert.Equal (2, MenuManager.TruckSelection);

		Run ("click Stage2", "click Pause", "click Restart");
		Assert.Equal (2, Host.scene);
		Assert.True (Active ("Stage2"));
		Assert.True (Active ("GamePadPanel"));
		Assert.Equal (1f, Time.timeScale);

		Run ("click BackToMenu");
		Assert.Equal (0, Host.scene);
		Assert.True (Active ("StartPanel"));
		Assert.False (Active ("StageSelectPanel"));
	}

	[Fact]
	public void DrivingIntoTheLiveCheckPointMovesTheArrowAndCountDown () {
		Run ("click Stage2");
		AssertArrowFaces ("CP3");

		Run ("enter CP3");
		// The collider goes off on contact, but the ring is expected to stay active until 0.3 s,
		// or 18 frames, later.
		Assert.False (Obj ("CP3").GetComponent<BoxCollider> ().enabled);
		Assert.True (Active ("CP3"));
		Run ("wait 0.3");
		Assert.False (Active ("CP3"));
		Assert.True (Obj ("CP4").GetComponent<BoxCollider> ().enabled && Obj ("CP4").GetComponent<SpriteRenderer> ().enabled);
		// Stage 2 owns CP3 to CP5, so two remain.
		Assert.Equal ("C h e c k P o i n t  : 2", CheckPointText);
		AssertArrowFaces ("CP4");
	}

	[Fact]
	public void HiddenCheckPointCannotBeHit () {
		// In stage 1 only CP0 starts hittable, so Host.Contact refuses CP1 and nothing changes.
		Run ("click Stage1", "enter CP1");
		Assert.Contains ("no contact: CP1 is hidden", Printed);
		Run ("wait 0.5");
		Assert.Equal (0, CarCollision.n);
		Assert.True (Obj ("CP0").GetComponent<BoxCollider> ().enabled);
		Assert.Equal ("C h e c k P o i n t  : 3", CheckPointText);
	}

	[Fact]
	public void FinishShowsCompletionThenAnAdAndUnlocksTheNextStage () {
		Run ("click Stage1", "enter Finish");
		Assert.True (Active ("CompeletPanel") && Active ("GameComplete"));
		Assert.False (Active ("Arrow") || Active ("GamePanel"));
		Assert.DoesNotContain ("Unity Ads: video ad shown", Printed);

		Run ("wait 1");
		Assert.Contains ("Unity Ads: video ad shown", Printed);
		Assert.EndsWith ("AdMob: banner defaultBanner 300x250 at TOP_LEFT shown" + Environment.NewLine, Printed);
		Assert.Equal (1, PlayerPrefs.GetInt ("Stage2"));
		Assert.Equal (0.1f, Time.timeScale);
	}

	[Fact]
	public void FinishingTheLastStageUnlocksNothing () {
		Run ("click Stage15", "enter Finish", "wait 1");
		Assert.Equal (0.1f, Time.timeScale);
		// SetInt always writes the file and each test has a fresh path, so a missing file shows
		// that nothing was saved.
		Assert.False (File.Exists (Environment.GetEnvironmentVariable ("GAME_PREFS_FILE")));
	}

	[Fact]
	public void WaterSplashesOnceUntilTerrain () {
		Run ("click Stage1", "press W");
		Assert.False (Active ("WheelSplash"));

		Run ("enter Water");
		Assert.True (Active ("WaterWheel") && Active ("WaterSplash"));
		Assert.False (Active ("GroundWheel") || Active ("WaterSplashOnScreen"));
		// The expected timeline after entering the water is screen splash by 0.4 s, wipers by 0.5
		// s, WaterSplash off by 1.5 s, and screen splash and wipers off by 2.5 s.
		Run ("wait 0.4");
		Assert.True (Active ("WaterSplashOnScreen"));
		Assert.False (Active ("Wipers"));
		Run ("wait 0.1");
		Assert.True (Active ("Wipers"));
		Run ("wait 1");
		Assert.False (Active ("WaterSplash"));
		Assert.True (Active ("WaterSplashOnScreen"));
		Run ("wait 1");
		Assert.False (Active ("WaterSplashOnScreen") || Active ("Wipers"));

		// A second water entry is expected to splash nothing until Terrain is entered, while W now
		// turns on WheelSplash.
		Run ("enter Water");
		Assert.False (Active ("WaterSplash"));
		Run ("press W");
		Assert.True (Active ("WheelSplash"));

		Run ("enter Terrain");
		Assert.True (Active ("GroundWheel"));
		Assert.False (Active ("WaterWheel"));
		Run ("enter Water");
		Assert.True (Active ("WaterSplash"));
	}

	[Fact]
	public void WaitsDoNotEndWhilePaused () {
		// At time scale 0 Host's clock stands still through 180 frames, so the 0.4 s wait can end
		// only after Resume.
		Run ("click Stage1", "enter Water", "click Pause", "wait 3");
		Assert.False (Active ("WaterSplashOnScreen"));
		Run ("click Resume", "wait 0.4");
		Assert.True (Active ("WaterSplashOnScreen"));
	}

	[Fact]
	public void SteeringCyclesWheelTiltButtonsOnAllCars () {
		// GameTest resets ChangeControll to 1, so each test starts at the same point of the cycle.
		Run ("click Stage1", "click StearingOnOff");
		AssertSteering (wheel: true, tilt: false, buttons: false);
		Run ("click StearingOnOff");
		AssertSteering (wheel: false, tilt: true, buttons: false);
		Run ("click StearingOnOff");
		AssertSteering (wheel: false, tilt: false, buttons: true);
		Run ("click StearingOnOff");
		AssertSteering (wheel: true, tilt: false, buttons: false);
	}

	[Fact]
	public void PedalSpinsTheWheelWithItsEffectsWhileHeld () {
		string[] effects = { "FLeft", "Particle2", "Particle3", "Particle4" };
		Run ("click Stage1", "hold W");
		// After the stage frame and one frame with W held, the wheel is expected to be turned
		// 1010/60 ≈ 16.83 degrees. Because forward.x stays 0, the turn is only about x.
		Assert.Equal (1010.0 / 60, Degrees (Vec (Obj ("LeftWheel").transform.forward), V.UnitZ), 2);
		Assert.Equal (0, Obj ("LeftWheel").transform.forward.x, 4);
		Assert.All (effects, e => Assert.True (Active (e)));
		Run ("release W");
		Assert.All (effects, e => Assert.False (Active (e)));

		Run ("click CheckKeyDown");
		Assert.All (effects, e => Assert.True (Active (e)));
		Run ("click CheckKeyUp");
		Assert.All (effects, e => Assert.False (Active (e)));
	}

	[Fact]
	public void CheckPointsSpinAndBobSevenUpEightDownUntilFrozen () {
		Run ("click Stage1");
		Transform cp = Obj ("CP0").transform;
		V up = Vec (cp.up);
		int ups = 0, downs = 0;
		for (int frame = 0; frame < 15; frame++) {
			V before = Vec (cp.position);
			// 0.0167 s is 1.002 frames, which Math.Round makes exactly one.
			Run ("wait 0.0167");
			float step = V.Dot (Vec (cp.position) - before, Vec (cp.up));
			Assert.Equal (2f / 60, Math.Abs (step), 4);
			if (step > 0)
				ups++;
			else
				downs++;
		}
		Assert.Equal (7, ups);
		Assert.Equal (8, downs);
		// 15 frames are 0.25 s, and at 200 degrees a second up turns 50 degrees. Forward staying
		// on z means the spin is about z.
		Assert.Equal (200 * 15 / 60.0, Degrees (up, Vec (cp.up)), 2);
		Assert.InRange (Degrees (V.UnitZ, Vec (cp.forward)), 0, 0.01);

		Run ("click Pause");
		string frozen = cp.position + " " + cp.up;
		Run ("wait 1");
		Assert.Equal (frozen, cp.position + " " + cp.up);
	}

	[Fact]
	public void RingPlaysItsSoundOnlyForThePlayer () {
		Run ("click Stage1");
		// The Water object is the mover here, so the ring is met by a collider without the Player
		// tag and is expected to stay silent.
		Host.Contact (Obj ("Water"), Obj ("CP0"));
		Assert.DoesNotContain ("Sound Played", Printed);

		Run ("enter CP0");
		// The newline checks that the AudioSource line comes directly before the ring's own print.
		Assert.Contains ("CP0: sound played" + Environment.NewLine + "Sound Played", Printed);
	}
}
