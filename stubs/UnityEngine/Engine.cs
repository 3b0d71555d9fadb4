// Stand-in for the Unity engine's player loop and scene loading. Unity does not run here: this runs
// frames of a fixed length and sends the scripts their messages, Invoke calls, coroutines and tweens.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Not Unity's: the host registers its scenes here and runs frames.
	/// </summary>
	public static class Engine {
		public static float frameTime = 0.02f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		/// <summary>
		/// Set by Application.Quit; the host's loop ends.
		/// </summary>
		public static bool quit;
		/// <summary>
		/// The loaded scene's objects, parents before their children.
		/// </summary>
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static bool building;
		internal static string sceneToLoad;
		internal static double now;
		internal static int frameCount;
		internal static readonly List<Call> pending = new List<Call> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		/// <summary>
		/// An Invoke (method) or a coroutine (routine) waiting for its time.
		/// </summary>
		internal class Call {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public int frame;
			public bool atEndOfFrame;
		}

		/// <summary>
		/// Runs frames until that many seconds of frames have passed.
		/// </summary>
		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round (seconds / frameTime) && !quit; i++) {
				Frame ();
			}
		}

		public static void Frame () {
			frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			now += Time.deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject go in objects) {
				behaviours.AddRange (go.GetComponents<MonoBehaviour> ());
			}
			foreach (MonoBehaviour b in behaviours) {
				if (b.live && !b.started) {
					b.started = true;
					Send (b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours) {
				if (b.live) {
					Send (b, "Update");
				}
			}
			Resume (false);
			LeanTween.update ();
			Resume (true);
			if (sceneToLoad != null) {
				Load ();
			}
		}

		static void Resume (bool endOfFrame) {
			foreach (Call c in pending.ToArray ()) {
				// The others wait for a later frame than the one they were set in, and for their time.
				if (c.atEndOfFrame != endOfFrame || !endOfFrame && (c.frame == frameCount || now + 1e-6 < c.due)) {
					continue;
				}
				if (!c.owner || c.routine != null && !c.owner.gameObject.activeInHierarchy) {
					pending.Remove (c);
				} else if (c.routine == null) {
					pending.Remove (c);
					Send (c.owner, c.method);
				} else {
					Step (c);
				}
			}
		}

		internal static void Step (Call c) {
			c.frame = frameCount;
			if (!c.routine.MoveNext ()) {
				pending.Remove (c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.atEndOfFrame = c.routine.Current is WaitForEndOfFrame;
			c.due = now + (wait == null ? 0 : wait.seconds);
		}

		/// <summary>
		/// Calls a message by name, public or private, declared on the class or a base class, as Unity
		/// does; returns what it returns, or null where there is no such method.
		/// </summary>
		internal static object Send (object target, string name) {
			(Type, string) key = (target.GetType (), name);
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (Type t = key.Item1; m == null && t != null; t = t.BaseType) {
					m = t.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods [key] = m;
			}
			return m == null ? null : m.Invoke (target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		/// <summary>
		/// Disables and destroys the scene's objects, builds the scene registered under that name, then
		/// wakes its active objects.
		/// </summary>
		static void Load () {
			string name = sceneToLoad;
			sceneToLoad = null;
			foreach (GameObject go in objects) {
				go.SetActive (false);
			}
			foreach (GameObject go in objects) {
				go.destroyed = true;
				foreach (Component c in go.GetComponents<Component> ()) {
					c.destroyed = true;
				}
			}
			objects.Clear ();
			pending.Clear ();
			building = true;
			scenes [name] ();
			building = false;
			foreach (GameObject go in objects.ToArray ()) {
				go.Sync ();
			}
		}
	}

	public static class Time {
		/// <summary>
		/// Invoke, WaitForSeconds and tweens run on time scaled by this; 0 stops them.
		/// </summary>
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame {
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>
		/// The scene is swapped at the end of the frame.
		/// </summary>
		public static void LoadSceneAsync (string sceneName) {
			Engine.sceneToLoad = sceneName;
		}
	}
}
