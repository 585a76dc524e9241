// The example: it does the engine's part for the menu (build index 0) and the stage (2). It builds
// each scene from plain objects, runs frames, and takes typed commands, one a line, as the
// player's clicks, keys and drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Example {
	public const float FrameLength = 1f / 60;
	static readonly int[] StageFirstCheckPoints = { 0, 3, 6, 9, 12, 15, 19, 23, 27, 31, 35, 40, 45, 50, 55 };

	static void Main () {
		Start ();
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	/// <summary>Registers the scene builders, loads the menu and runs its first frame.</summary>
	public static void Start () {
		Host.builders[0] = Menu;
		Host.builders[2] = Stage;
		Application.LoadLevel (0);
		Host.Frame (FrameLength);
	}

	static void Menu () {
		Make ("MenuManager", typeof (MenuManager));
		Wire ();
	}

	static void Stage () {
		Make ("GameManager", typeof (GameManager));
		Make ("Car", typeof (BoxCollider), typeof (CarCollision)).tag = "Player";
		Make ("Arrow", typeof (LookAtCP));
		Make ("ChangeControl", typeof (ChangeControl));
		foreach (string car in new[] { "RedCar", "BlackCar", "BlueCar", "YellowCar" })
			Make (car, typeof (RCCCarControllerV2));
		Make ("LeftWheel", typeof (LeftWheelRotation));
		// Every stage's first checkpoint starts visible and hittable; CarCollision shows the rest.
		for (int i = 0; i <= 60; i++) {
			GameObject cp = Make ("CP" + i, typeof (BoxCollider), typeof (SpriteRenderer), typeof (CheckPointAnimate), typeof (PlayRingCollectSound), typeof (AudioSource));
			cp.tag = "CP";
			cp.transform.position = new Vector3 (20 * i, 0, 100);
			cp.GetComponent<BoxCollider> ().enabled = cp.GetComponent<SpriteRenderer> ().enabled = StageFirstCheckPoints.Contains (i);
		}
		Make ("Water", typeof (BoxCollider)).tag = "Water";
		Make ("Terrain", typeof (BoxCollider)).tag = "Terrain";
		Make ("Finish", typeof (BoxCollider)).tag = "Compeletor";
		Make ("CompeletPanel", typeof (ShowGameObjects)).SetActive (false);
		Wire ();
		foreach (string effect in new[] { "GameComplete", "WheelSplash" })
			Host.Find (effect).SetActive (false);
		// A ring's Source is left unassigned: it takes the ring's own AudioSource in Start.
		foreach (PlayRingCollectSound ring in Host.Behaviours ().OfType<PlayRingCollectSound> ())
			ring.Source = null;
	}

	static GameObject Make (string name, params Type[] components) {
		GameObject o = new GameObject (name);
		foreach (Type type in components)
			o.AddComponent (type);
		return o;
	}

	/// <summary>
	/// Fills each public GameObject, GameObject[] and component field of the scene's behaviours
	/// with the object of the field's name (array entries Name0, Name1, ...), made when missing.
	/// </summary>
	static void Wire () {
		foreach (MonoBehaviour b in Host.Behaviours ()) {
			foreach (FieldInfo f in b.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				if (f.FieldType == typeof (GameObject))
					f.SetValue (b, Get (f.Name));
				else if (f.FieldType == typeof (GameObject[]))
					f.SetValue (b, Enumerable.Range (0, 1000).Select (i => Host.Find (f.Name + i)).TakeWhile (o => o != null).ToArray ());
				else if (typeof (Component).IsAssignableFrom (f.FieldType))
					f.SetValue (b, Get (f.Name).GetComponent (f.FieldType) ?? Get (f.Name).AddComponent (f.FieldType));
			}
		}
	}

	static GameObject Get (string name) { return Host.Find (name) ?? new GameObject (name); }

	/// <summary>Runs one command, then a frame.</summary>
	public static void Run (string line) {
		string[] words = line.Trim ().Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string arg = words.Length > 1 ? words[1].Trim () : "";
		KeyCode key;
		switch (words[0]) {
		case "click":
			Click (arg);
			break;
		case "press":
		case "hold":
		case "release":
			if (!Enum.TryParse (arg, out key) || !Enum.IsDefined (key)) {
				Console.WriteLine ("unknown key: " + arg);
				return;
			}
			Host.Key (key, words[0] != "release");
			Host.Frame (FrameLength);
			if (words[0] == "press")
				Host.Key (key, false);
			return;
		case "enter":
			GameObject car = Host.Find ("Car"), target = Host.Find (arg);
			if (car == null || target == null)
				Console.WriteLine ("no car or no object named " + arg + " in this scene");
			else if (!Host.Contact (car, target))
				Console.WriteLine ("no contact: " + arg + " is hidden");
			break;
		case "wait":
			float seconds;
			if (!float.TryParse (arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
				Console.WriteLine ("wait takes seconds: " + arg);
			else for (int i = 0; i < Math.Round (seconds / FrameLength); i++)
				Host.Frame (FrameLength);
			return;
		case "show":
			Show (arg);
			return;
		default:
			Console.WriteLine ("unknown command: " + words[0]);
			return;
		}
		Host.Frame (FrameLength);
	}

	/// <summary>A UI button: the public method of that name on the scene's behaviour that has it.</summary>
	static void Click (string method) {
		foreach (MonoBehaviour b in Host.Behaviours ()) {
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
			if (m != null) {
				m.Invoke (b, null);
				return;
			}
		}
		Console.WriteLine ("no button calls " + method + " in this scene");
	}

	static void Show (string name) {
		if (name == "") {
			Console.WriteLine ("scene " + Host.scene + ", time scale " + Time.timeScale + ", active: "
				+ string.Join (" ", Host.objects.Where (o => o.activeSelf).Select (o => o.name)));
			return;
		}
		GameObject obj = Host.Find (name);
		if (obj == null) {
			Console.WriteLine ("no object named " + name + " in this scene");
			return;
		}
		var parts = new List<string> { obj.activeSelf ? "active" : "inactive", "tag " + obj.tag, "position " + obj.transform.position,
			"facing " + obj.transform.forward, "up " + obj.transform.up };
		if (obj.GetComponent<Collider> () != null)
			parts.Add ("collider " + (obj.GetComponent<Collider> ().enabled ? "on" : "off"));
		if (obj.GetComponent<SpriteRenderer> () != null)
			parts.Add ("sprite " + (obj.GetComponent<SpriteRenderer> ().enabled ? "on" : "off"));
		if (obj.GetComponent<Text> () != null)
			parts.Add ("text \"" + obj.GetComponent<Text> ().text + "\"");
		RCCCarControllerV2 controller = obj.GetComponent<RCCCarControllerV2> ();
		if (controller != null)
			parts.Add ("steering wheel " + controller.steeringWheelControl + ", tilt " + controller.useAccelerometerForSteer);
		Console.WriteLine (name + ": " + string.Join (", ", parts));
	}
}
