// Stand-in for the Unity player loop, its clock, screen and mouse: the host builds a scene, feeds the
// mouse and runs frames; scripts get Awake, Start, Update and their coroutines as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine {

	public static class Player {
		internal static List<GameObject> roots = new List<GameObject> ();
		internal static List<Object> doomed = new List<Object> ();
		static List<Routine> routines = new List<Routine> ();
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();
		static int frame;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float until;
			public bool late;
		}

		/// <summary>
		/// One frame: Start, the host's input, Update, coroutines, end-of-frame coroutines, then the
		/// Destroys. Frames are paced at about 60 a second.
		/// </summary>
		public static void Frame (Action input = null) {
			frame++;
			long begin = Time.clock.ElapsedMilliseconds;
			Time.Tick ();
			List<MonoBehaviour> fresh;
			while ((fresh = Scripts (mb => !mb.started)).Count > 0) {
				foreach (MonoBehaviour mb in fresh) {
					mb.started = true;
					Send (mb, "Start");
				}
			}
			if (input != null)
				Call (input);
			foreach (MonoBehaviour mb in Scripts (mb => mb.started))
				Send (mb, "Update");
			foreach (Routine r in routines.ToArray ()) {
				if (!(r.body.Current is WaitForEndOfFrame) && r.frame < frame && Ready (r))
					Step (r);
			}
			foreach (Routine r in routines.ToArray ()) {
				if (r.body.Current is WaitForEndOfFrame && !(r.frame == frame && r.late))
					Step (r, true);
			}
			foreach (Object o in doomed) {
				if (o is GameObject g && !g.destroyed) {
					g.transform.Detach ();
					Doom (g);
				}
			}
			doomed.Clear ();
			Input.down = Input.up = false;
			long rest = 1000 / 60 - (Time.clock.ElapsedMilliseconds - begin);
			if (rest > 0)
				Thread.Sleep ((int)rest);
		}

		/// <summary>
		/// Runs frames for the given seconds of real time.
		/// </summary>
		public static void RunFor (float seconds) {
			long end = Time.clock.ElapsedMilliseconds + (long)(seconds * 1000);
			do {
				Frame ();
			} while (Time.clock.ElapsedMilliseconds < end);
		}

		/// <summary>
		/// Empties the scene and restarts the clock; PlayerPrefs are read again from their file.
		/// </summary>
		public static void Clear () {
			roots.Clear ();
			doomed.Clear ();
			routines.Clear ();
			frame = 0;
			Time.clock.Restart ();
			Time.Tick ();
			Input.down = Input.up = false;
			PlayerPrefs.prefs = null;
		}

		internal static GameObject FindActive (Predicate<GameObject> match) {
			foreach (GameObject g in Walk ()) {
				if (match (g))
					return g;
			}
			return null;
		}

		/// <summary>
		/// Active objects in hierarchy order.
		/// </summary>
		public static IEnumerable<GameObject> Walk () {
			Stack<GameObject> stack = new Stack<GameObject> ();
			for (int i = roots.Count - 1; i >= 0; i--)
				stack.Push (roots [i]);
			while (stack.Count > 0) {
				GameObject g = stack.Pop ();
				if (!g.activeSelf)
					continue;
				yield return g;
				for (int i = g.transform.childCount - 1; i >= 0; i--)
					stack.Push (g.transform.GetChild (i).gameObject);
			}
		}

		static List<MonoBehaviour> Scripts (Predicate<MonoBehaviour> match) {
			List<MonoBehaviour> found = new List<MonoBehaviour> ();
			foreach (GameObject g in Walk ()) {
				foreach (Component c in g.components) {
					if (c is MonoBehaviour mb && mb.enabled && match (mb))
						found.Add (mb);
				}
			}
			return found;
		}

		internal static void Awaken (GameObject g) {
			if (!g.activeInHierarchy || g.destroyed)
				return;
			foreach (Component c in g.components.ToArray ()) {
				if (c is MonoBehaviour mb && !mb.awoken) {
					mb.awoken = true;
					Send (mb, "Awake");
				}
			}
			foreach (Transform child in g.transform.children.ToArray ())
				Awaken (child.gameObject);
		}

		static void Doom (GameObject g) {
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
			foreach (Transform child in g.transform.children)
				Doom (child.gameObject);
		}

		static void Send (MonoBehaviour mb, string message) {
			(Type, string) key = (mb.GetType (), message);
			if (!messages.TryGetValue (key, out MethodInfo m))
				messages [key] = m = key.Item1.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null)
				Call (() => m.Invoke (mb, null));
		}

		/// <summary>
		/// As in Unity, a script's exception is logged and the frame goes on.
		/// </summary>
		static void Call (Action call) {
			try {
				call ();
			} catch (Exception e) {
				Debug.Log (e is TargetInvocationException t ? t.InnerException : e);
			}
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Step (r);
		}

		static bool Ready (Routine r) {
			object wait = r.body.Current;
			if (wait is WaitForSeconds)
				return Time.time >= r.until;
			if (wait is WWW www)
				return www.isDone;
			return true;
		}

		/// <summary>
		/// Resumes a routine to its next yield; a routine whose object is gone or inactive stops.
		/// </summary>
		static void Step (Routine r, bool endOfFrame = false) {
			bool more = false;
			if (!r.owner.destroyed && r.owner.gameObject.activeInHierarchy)
				Call (() => more = r.body.MoveNext ());
			if (!more) {
				routines.Remove (r);
				return;
			}
			r.frame = frame;
			r.late = endOfFrame;
			if (r.body.Current is WaitForSeconds w)
				r.until = Time.time + w.seconds;
		}
	}

	public sealed class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame {
	}

	/// <summary>
	/// The clock follows real time; time and deltaTime are read at the start of each frame.
	/// </summary>
	public static class Time {
		internal static Stopwatch clock = Stopwatch.StartNew ();

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

		internal static void Tick () {
			float now = realtimeSinceStartup;
			deltaTime = now - time;
			time = now;
		}
	}

	/// <summary>
	/// The host sets the screen's size and density; a dpi of 0 means not reported.
	/// </summary>
	public static class Screen {
		public static int width { get; set; }
		public static int height { get; set; }
		public static float dpi { get; set; }
	}

	/// <summary>
	/// One mouse button, fed by the host: Press and Release each count for the next frame only.
	/// </summary>
	public static class Input {
		internal static bool down, up;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && up;
		}

		public static void Press (Vector3 position) {
			mousePosition = position;
			down = true;
		}

		public static void Release () {
			up = true;
		}
	}
}
