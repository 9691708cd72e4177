// Stand-in for the Unity engine, not the engine: the frame loop that the engine runs for a scene. The
// example (the host) calls it: Step or Run frames, mark prefabs, send the application pause.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public string name;
			public double resumeAt;
			public bool stopped;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
		static double clock;

		// A prefab is kept out of the scene: it is not found, updated or started, only copied.
		public static void MakePrefab(GameObject prefab) {
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children) MakePrefab(child.gameObject);
		}

		// Runs whole frames of the given length for the given game time.
		public static void Run(float seconds, float frame = 0.05f) {
			for (int i = (int)Math.Round(seconds / frame); i > 0; i--) Step(frame);
		}

		// One frame: Awake and Start of new behaviours, Update, movement of rigidbodies, due coroutines,
		// then the objects destroyed in it.
		public static void Step(float deltaTime) {
			clock += deltaTime;
			Time.deltaTime = deltaTime;
			Time.time = (float)clock;
			foreach (MonoBehaviour b in Live()) if (awoken.Add(b)) Call(b, "Awake");
			foreach (MonoBehaviour b in Live()) if (b.enabled && started.Add(b)) Call(b, "Start");
			foreach (MonoBehaviour b in Live()) if (b.enabled) Call(b, "Update");
			foreach (Rigidbody2D body in Object.FindObjectsOfType(typeof(Rigidbody2D)))
				if (!body.IsSleeping()) body.transform.position = body.transform.position + (Vector3)(body.velocity * deltaTime);
			foreach (Routine r in routines.ToList()) if (!r.stopped && r.resumeAt <= clock + 1e-6) Advance(r);
			foreach (GameObject g in doomed.ToList()) Kill(g);
			doomed.Clear();
			Input.EndFrame();
		}

		// Unity sends OnApplicationPause to every live behaviour when the app leaves or returns.
		public static void ApplicationPause(bool paused) {
			foreach (MonoBehaviour b in Live()) Call(b, "OnApplicationPause", paused);
		}

		// Clears the scene and the clock, as loading a new scene does.
		public static void Reset() {
			foreach (GameObject g in objects.ToList()) Kill(g);
			routines.Clear();
			doomed.Clear();
			clock = 0;
		}

		internal static void Awake(GameObject copy) {
			foreach (MonoBehaviour b in copy.components.OfType<MonoBehaviour>()) if (copy.activeInHierarchy && awoken.Add(b)) Call(b, "Awake");
			foreach (Transform child in copy.transform.children) Awake(child.gameObject);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body, string name) {
			Routine r = new Routine { owner = owner, body = body, name = name };
			routines.Add(r);
			Advance(r);
		}

		internal static void StopCoroutines(Predicate<Routine> match) {
			foreach (Routine r in routines.Where(r => match(r))) r.stopped = true;
			routines.RemoveAll(match);
		}

		static List<MonoBehaviour> Live() {
			return Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToList();
		}

		static void Call(MonoBehaviour b, string method, params object[] args) {
			try {
				b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}

		static void Advance(Routine r) {
			bool more;
			try {
				more = r.body.MoveNext();
			} catch (Exception e) {
				Debug.Log(e);
				more = false;
			}
			if (!more || r.stopped) {
				routines.Remove(r);
				return;
			}
			r.resumeAt = clock + (r.body.Current is WaitForSeconds wait ? wait.seconds : 1e-3);
		}

		static void Kill(GameObject g) {
			foreach (Transform child in g.transform.children) Kill(child.gameObject);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			objects.Remove(g);
			StopCoroutines(r => ReferenceEquals(r.owner.gameObject, g));
		}
	}
}
