// Stand-in for the Unity engine, which can't be had here: not the engine, only the members that
// the scripts of src/ call, and the least that a host (example/, tests/) needs to play the
// engine's part: the scene, one frame of the game loop, touches, tilt and the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
		}
		public override string ToString () { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }
	}

	/// <summary>
	/// A rotation, kept as its Euler angles.
	/// </summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity;
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public override string ToString () { return "[" + x + " " + y + " " + width + "x" + height + "]"; }
	}

	public static class Mathf {
		public static float Round (float f) { return (float)Math.Round(f); }
		public static float Clamp (float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
	}

	public class Object {
		public string name;

		/// <summary>
		/// The object leaves the scene once t more seconds of game time have run.
		/// </summary>
		public static void Destroy (Object obj, float t) {
			((GameObject)obj).destroyAt = Time.time + t;
		}

		/// <summary>
		/// Adds a copy of the prefab (its name, tag, position and rotation) to the scene.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = ((GameObject)original).tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal float destroyAt = float.PositiveInfinity;

		/// <summary>
		/// A new object joins the scene; the host takes prefabs out of it again.
		/// </summary>
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Scene.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) {
				script.Call(methodName, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation.eulerAngles = value; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print (object message) { Debug.Log(message); }

		/// <summary>
		/// Calls the script's own method of that name, if it has one; as in the engine, what it
		/// throws is logged and the game goes on.
		/// </summary>
		internal void Call (string methodName, params object[] args) {
			try {
				GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}
	}

	public class Renderer : Behaviour { }
	public class Collider : Component { }
	public class Texture : Object { }

	public class GUIText : Behaviour {
		public string text;
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		/// <summary>
		/// The element's rectangle in screen pixels.
		/// </summary>
		public Rect pixelInset;
		public bool HitTest (Vector2 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public enum QueueMode { PlayNow }

	/// <summary>
	/// Plays one clip at a time; the host gives each clip its length, infinity for a loop.
	/// </summary>
	public class Animation : Behaviour {
		Dictionary<string, float> lengths = new Dictionary<string, float>();
		float playedFor;
		public string clip;

		public void AddClip (string name, float length) { lengths[name] = length; }

		/// <summary>
		/// Starts the clip unless it is already playing, and stops the others.
		/// </summary>
		public void Play (string name) {
			if (clip != name) PlayQueued(name, QueueMode.PlayNow);
		}

		public void PlayQueued (string name, QueueMode mode) {
			clip = name;
			playedFor = 0;
		}

		public bool IsPlaying (string name) { return clip == name; }

		internal void Advance (float seconds) {
			playedFor += seconds;
			if (clip != null && playedFor >= lengths[clip]) clip = null;
		}
	}

	public struct Touch {
		public Vector2 position;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static int touchCount { get { return touches.Length; } }
	}

	public static class Screen {
		public static int height;
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static T Get<T> (string key) { object value; return prefs.TryGetValue(key, out value) && value is T ? (T)value : default(T); }
		public static int GetInt (string key) { return Get<int>(key); }
		public static float GetFloat (string key) { return Get<float>(key); }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear(); }
	}

	public static class Application {
		public static string loadedLevelName;
		public static bool isPlaying = true;

		/// <summary>
		/// Records the scene's name; the host builds it after the frame.
		/// </summary>
		public static void LoadLevel (string name) { loadedLevelName = name; }
		public static void Quit () { isPlaying = false; }
	}

	/// <summary>
	/// The device's log: standard error.
	/// </summary>
	public static class Debug {
		public static void Log (object message) { Console.Error.WriteLine(message); }
	}

	public static class Social {
		public static ISocialPlatform Active = new Local();
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore (long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ShowLeaderboardUI () { Active.ShowLeaderboardUI(); }
	}

	/// <summary>
	/// The host's side: the live objects of the scene, and one frame of the game loop.
	/// </summary>
	public static class Scene {
		public static List<GameObject> objects = new List<GameObject>();

		public static void Frame (float length) {
			Time.deltaTime = length * Time.timeScale;
			List<MonoBehaviour> scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started)) {
				script.started = true;
				script.Call("Start");
			}
			foreach (MonoBehaviour script in scripts) {
				script.Call("Update");
			}
			Time.time += Time.deltaTime;
			foreach (Animation animation in objects.SelectMany(o => o.components).OfType<Animation>()) {
				animation.Advance(Time.deltaTime);
			}
			objects.RemoveAll(o => o.destroyAt <= Time.time);
		}
	}
}

namespace UnityEngine.SocialPlatforms {

	public interface ILocalUser {
		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore (long score, string board, Action<bool> callback);
		void ShowLeaderboardUI ();
	}

	/// <summary>
	/// The engine's default platform: signs in at once and keeps each leaderboard's best score.
	/// </summary>
	public class Local : ISocialPlatform, ILocalUser {
		Dictionary<string, long> best = new Dictionary<string, long>();

		public ILocalUser localUser { get { return this; } }

		public void Authenticate (Action<bool> callback) { callback(true); }

		public void ReportScore (long score, string board, Action<bool> callback) {
			if (!best.ContainsKey(board) || score > best[board]) best[board] = score;
			callback(true);
		}

		public void ShowLeaderboardUI () {
			foreach (KeyValuePair<string, long> board in best) {
				Console.WriteLine("leaderboard " + board.Key + ": " + board.Value);
			}
		}
	}
}
