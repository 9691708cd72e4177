// Stand-in for the Unity engine, not the engine: values, input, physics, sound, settings and web
// requests, with only the members the game calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator *(Vector2 v, float d) { return new Vector2(v.x * d, v.y * d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ")"; }
	}

	public struct LayerMask {
		public int value;
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
		public static implicit operator int(LayerMask mask) { return mask.value; }
	}

	public enum KeyCode { None, Escape }

	// The host presses: a tap is down for one frame and up the next; a key is down for one frame.
	public static class Input {
		public static Vector3 mousePosition;
		static bool down, up;
		static KeyCode key;
		public static bool GetMouseButtonDown(int button) { return down; }
		public static bool GetMouseButtonUp(int button) { return up; }
		public static bool GetKeyDown(KeyCode code) { return key == code; }
		public static void Tap(Vector3 position) { mousePosition = position; down = true; }
		public static void Press(KeyCode code) { key = code; }
		internal static void EndFrame() { up = down; down = false; key = KeyCode.None; }
	}

	// One orthographic camera whose screen points are world points.
	public class Camera : Behaviour {
		public static Camera main = new Camera();
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	// A box of the given size around its transform's position.
	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2(1, 1);
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics2D {
		// The game casts with a zero direction, so this finds a collider of the mask's layers under the origin.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) {
			foreach (Collider2D c in Object.FindObjectsOfType(typeof(Collider2D))) {
				Vector3 p = c.transform.position;
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && Math.Abs(origin.x - p.x) <= c.size.x / 2 && Math.Abs(origin.y - p.y) <= c.size.y / 2)
					return new RaycastHit2D { collider = c };
			}
			return new RaycastHit2D();
		}
	}

	// Host moves a body by its velocity each frame unless it sleeps.
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		bool sleeping;
		public void Sleep() { sleeping = true; }
		public void WakeUp() { sleeping = false; }
		public bool IsSleeping() { return sleeping; }
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
	}

	public class AudioClip : Object { }

	// Plays nothing: it keeps the names of the clips asked for.
	public class AudioSource : Behaviour {
		public List<string> played = new List<string>();
		public void PlayOneShot(AudioClip clip) { played.Add(clip?.name); }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class Random {
		static System.Random generator = new System.Random();
		public static void InitState(int seed) { generator = new System.Random(seed); }
		public static int Range(int min, int max) { return generator.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Kept in the file that PLAYERPREFS_FILE names, written on every change, so settings and progress
	// survive a restart.
	public static class PlayerPrefs {
		static readonly string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "playerprefs.txt");
		static readonly Dictionary<string, int> values = File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; Save(); }
		public static void DeleteAll() { values.Clear(); Save(); }
		public static void Save() {
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	// The request is made in the constructor, so it is done when the coroutine yields it; error is
	// null on success, else the failure or the HTTP status.
	public class WWW {
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		public string text = "", error;

		public WWW(string url) {
			try {
				HttpResponseMessage response = client.GetAsync(url).Result;
				text = response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				error = e.GetBaseException().Message;
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Text : Behaviour {
		public string text = "";
	}

	// Its image is the Image on the same GameObject.
	public class Button : Behaviour {
		public bool interactable = true;
		public Image image { get { return gameObject.GetComponent<Image>(); } }
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem : Behaviour {
		public static EventSystem current = new EventSystem();
		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
	}
}

namespace UnityEngine.SocialPlatforms {
	public enum TimeScope { Today, Week, AllTime }
}
