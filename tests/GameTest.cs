using System;
using System.IO;
using UnityEngine;
using Xunit;
using V = System.Numerics.Vector3;

// The game keeps state in static fields, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example as the program does, on the menu, with its own saved-progress
/// file and the game's static fields at their first values, and reads what the stand-ins print.
/// </summary>
public abstract class GameTest {
	readonly StringWriter printed = new StringWriter ();

	protected GameTest () {
		Environment.SetEnvironmentVariable ("GAME_PREFS_FILE", Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".txt"));
		Environment.SetEnvironmentVariable ("GAME_NO_ADS", null);
		ChangeControl.ChangeControll = 1;
		GameManager.GoToStagePanel = 0;
		LeftWheelRotation.ButtonClicked = 0;
		Host.quit = false;
		Console.SetOut (printed);
		Example.Start ();
	}

	protected string Printed { get { return printed.ToString (); } }

	protected static void Run (params string[] commands) {
		foreach (string command in commands)
			Example.Run (command);
	}

	protected static GameObject Obj (string name) { return Host.Find (name); }

	protected static bool Active (string name) { return Host.Find (name).activeSelf; }

	protected static V Vec (Vector3 v) { return new V (v.x, v.y, v.z); }

	protected static double Degrees (V a, V b) { return Math.Acos (Math.Clamp (V.Dot (V.Normalize (a), V.Normalize (b)), -1, 1)) * 180 / Math.PI; }
}
