// Stand-in for the Unity engine, which can't be had here: only the members that src/ calls, and
// Host, which plays the engine's own part (scene loads, frames, keys and trigger contacts) for the
// example. It is not the engine's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Q = System.Numerics.Quaternion;
using V = System.Numerics.Vector3;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public void SetActive (bool value) { activeSelf = value; }

		public Component GetComponent (Type type) { return components.FirstOrDefault (type.IsInstanceOfType); }

		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof (T)); }

		public Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) { Host.Step (routine); }

		public static void print (object message) { Console.WriteLine (message); }
	}

	public class Transform : Component {
		const float Radians = (float)(Math.PI / 180);
		public Vector3 position;
		Q rotation = Q.Identity;

		public Vector3 forward { get { return Axis (V.UnitZ); } }
		public Vector3 up { get { return Axis (V.UnitY); } }

		Vector3 Axis (V local) {
			V v = V.Transform (local, rotation);
			return new Vector3 (v.X, v.Y, v.Z);
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate (float x, float y, float z) {
			Vector3 d = Axis (new V (x, y, z));
			position = new Vector3 (position.x + d.x, position.y + d.y, position.z + d.z);
		}

		/// <summary>Turns about the object's own axes, in degrees: z, then x, then y.</summary>
		public void Rotate (float x, float y, float z) {
			rotation = Q.Normalize (rotation * Q.CreateFromYawPitchRoll (y * Radians, x * Radians, z * Radians));
		}

		/// <summary>Turns the forward (z) axis toward the target, keeping the world's up.</summary>
		public void LookAt (Transform target) {
			float dx = target.position.x - position.x, dy = target.position.y - position.y, dz = target.position.z - position.z;
			rotation = Q.CreateFromYawPitchRoll ((float)Math.Atan2 (dx, dz), -(float)Math.Atan2 (dy, Math.Sqrt (dx * dx + dz * dz)), 0);
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class SpriteRenderer : Component {
		public bool enabled = true;
	}

	public class AudioSource : Component {
		public void Play () { Console.WriteLine (gameObject.name + ": sound played"); }
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { W, S, Escape }

	public static class Input {
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode> (), down = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key) { return held.Contains (key); }

		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
	}

	public static class Time {
		public static float timeScale = 1f;
		/// <summary>The frame's length times timeScale, fixed when the frame begins.</summary>
		public static float deltaTime { get; internal set; }
	}

	/// <summary>Saved ints, kept as key=value lines in the file that GAME_PREFS_FILE names.</summary>
	public static class PlayerPrefs {
		static string FilePath { get { return Environment.GetEnvironmentVariable ("GAME_PREFS_FILE") ?? "playerprefs.txt"; } }

		static Dictionary<string, int> Load () {
			var values = new Dictionary<string, int> ();
			if (File.Exists (FilePath)) {
				foreach (string line in File.ReadAllLines (FilePath)) {
					int i = line.LastIndexOf ('=');
					if (i > 0)
						values[line.Substring (0, i)] = int.Parse (line.Substring (i + 1));
				}
			}
			return values;
		}

		public static int GetInt (string key) {
			int value;
			return Load ().TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			Dictionary<string, int> values = Load ();
			values[key] = value;
			File.WriteAllLines (FilePath, values.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		public static void LoadLevel (int index) { SceneManagement.SceneManager.LoadScene (index); }

		/// <summary>Ends the running program: the host stops taking frames.</summary>
		public static void Quit () { Host.quit = true; }

		/// <summary>There is no browser here, so the URL is printed.</summary>
		public static void OpenURL (string url) { Console.WriteLine ("Open URL: " + url); }
	}

	/// <summary>
	/// The engine's loop, played by hand: the scene builders by build index, the current scene's
	/// objects, frames, keys and trigger contacts. Start, Update and OnTriggerEnter are found by
	/// name, as the engine finds them.
	/// </summary>
	public static class Host {
		public static readonly Dictionary<int, Action> builders = new Dictionary<int, Action> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static int scene = -1;
		public static bool quit;
		internal static int? pending;
		/// <summary>Scaled seconds since the program began; a wait ends on the first frame that reaches it.</summary>
		static double clock;
		static readonly List<(IEnumerator routine, double until)> routines = new List<(IEnumerator, double)> ();

		public static GameObject Find (string name) { return objects.FirstOrDefault (o => o.name == name); }

		public static MonoBehaviour[] Behaviours () { return objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToArray (); }

		public static void Key (KeyCode key, bool down) {
			if (down) {
				Input.held.Add (key);
				Input.down.Add (key);
			} else {
				Input.held.Remove (key);
			}
		}

		/// <summary>
		/// A frame: a load that was asked for, then Start once for each behaviour on an active
		/// object, Update, and the coroutines whose wait has passed in scaled time.
		/// </summary>
		public static void Frame (float seconds) {
			if (pending != null) {
				scene = pending.Value;
				pending = null;
				objects.Clear ();
				routines.Clear ();
				builders[scene] ();
			}
			Time.deltaTime = seconds * Time.timeScale;
			clock += (double)seconds * Time.timeScale;
			MonoBehaviour[] all = Behaviours ();
			foreach (MonoBehaviour b in all) {
				if (b.gameObject.activeSelf && !b.started) {
					b.started = true;
					Call (b, "Start");
				}
			}
			foreach (MonoBehaviour b in all) {
				if (b.gameObject.activeSelf && b.started)
					Call (b, "Update");
			}
			foreach (var r in routines.ToArray ()) {
				if (clock >= r.until - 1e-6) {
					routines.Remove (r);
					Step (r.routine);
				}
			}
			Input.down.Clear ();
		}

		/// <summary>
		/// The mover enters the other object's trigger: OnTriggerEnter runs on both sides. There is
		/// no contact when that object is inactive or its collider is off.
		/// </summary>
		public static bool Contact (GameObject mover, GameObject entered) {
			Collider collider = entered.GetComponent<Collider> ();
			if (!entered.activeSelf || collider == null || !collider.enabled)
				return false;
			Enter (mover, collider);
			Enter (entered, mover.GetComponent<Collider> ());
			return true;
		}

		static void Enter (GameObject target, Collider other) {
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour> ().ToArray ()) {
				IEnumerator routine = Call (b, "OnTriggerEnter", other) as IEnumerator;
				if (routine != null)
					Step (routine);
			}
		}

		/// <summary>Runs a coroutine to its next yield and waits as it says.</summary>
		internal static void Step (IEnumerator routine) {
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add ((routine, clock + (wait != null ? wait.seconds : 0)));
			}
		}

		static object Call (MonoBehaviour target, string method, params object[] args) {
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>The load happens at the start of the next frame.</summary>
		public static void LoadScene (int sceneBuildIndex) { Host.pending = sceneBuildIndex; }
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}
}
