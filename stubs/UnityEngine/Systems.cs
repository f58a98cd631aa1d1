// Stand-in for the Unity engine's services the scripts call: Time, Input (fed by the player), Application,
// Screen, Physics.Raycast (hits the object under the pointer), PlayerPrefs (saved to a file), Resources (what
// the player registered), Debug, WWW (a real GET) and the coroutine yield types.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get; private set; }
		public static int frameCount { get; private set; }
		internal static void Reset() { deltaTime = 0; timeScale = 1f; time = 0; frameCount = 0; }
		/// <summary>
		/// deltaTime is the step times timeScale with no upper limit, while Unity clamps each
		/// frame's delta to Time.maximumDeltaTime (a third of a second by default).
		/// </summary>
		internal static void BeginFrame(float dt) { frameCount++; deltaTime = dt * timeScale; time += deltaTime; }
	}

	/// <summary>
	/// Members carry their plain positions here, while Unity's KeyCode members carry character
	/// codes (Space is 32), so casting between KeyCode and int gives other numbers than in Unity.
	/// </summary>
	public enum KeyCode
	{
		None, Space, Return, Escape, LeftArrow, RightArrow, UpArrow, DownArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> queuedKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
		static bool queuedDown, queuedUp, down, up, held;
		static GameObject target, pressed;
		public static Vector3 mousePosition { get; private set; }

		internal static void Reset() { queuedKeys.Clear(); keys.Clear(); queuedDown = queuedUp = down = up = held = false; target = pressed = null; mousePosition = Vector3.zero; }

		// What the player does: a key pressed for one frame; the mouse button pressed or released on the next
		// frame; the pointer moved to a screen point or onto an object (the one Physics.Raycast hits).
		public static void PressKey(KeyCode key) { queuedKeys.Add(key); }
		public static void PressMouse() { queuedDown = true; }
		public static void ReleaseMouse() { queuedUp = true; }
		public static void PointAt(GameObject obj)
		{
			target = obj;
			if (obj != null && Camera.main != null) mousePosition = Camera.main.WorldToScreenPoint(obj.transform.position);
		}
		public static void PointAt(Vector3 screen) { target = null; mousePosition = screen; }
		internal static GameObject Target { get { return target != null && target.activeInHierarchy && target.collider != null && target.collider.enabled ? target : null; } }

		internal static void BeginFrame()
		{
			keys.Clear();
			keys.UnionWith(queuedKeys);
			queuedKeys.Clear();
			down = queuedDown; up = queuedUp;
			queuedDown = queuedUp = false;
			if (down) held = true;
			if (up) held = false;
		}
		internal static void SendMouseEvents()
		{
			if (down) { pressed = Target; if (pressed != null) Engine.SendToObject(pressed, "OnMouseDown"); }
			if (up && pressed != null) { GameObject p = pressed; pressed = null; if (Engine.IsLive(p)) Engine.SendToObject(p, "OnMouseUp"); }
		}
		internal static void EndFrame() { keys.Clear(); down = up = false; }

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// Takes enum member names ignoring case and gives false for a name it doesn't know, while
		/// Unity takes its own key names such as "up" or "left shift" and throws for an unknown
		/// name.
		/// </summary>
		public static bool GetKeyDown(string name) { return Enum.TryParse(name, true, out KeyCode k) && keys.Contains(k); }
		public static bool anyKeyDown { get { return keys.Count > 0 || down; } }
		/// <summary>
		/// Only button 0 can be pressed, so the right and middle buttons always read false here.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, IPhonePlayer, Android }

	public static class Application
	{
		/// <summary>
		/// A fixed field that the scripts or the player can set, while Unity's platform is
		/// read-only and reports where the game actually runs.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static void Quit() { Engine.QuitRequested = true; Engine.Write("[quit]"); }
		public static void OpenURL(string url) { Engine.Write("[url] " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed settable fields, while Unity's Screen.width and height are read-only and give the
		/// real size.
		/// </summary>
		public static int width = 1136;
		public static int height = 640;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		// The player names what is under the pointer; a ray from the camera through it hits its collider.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			// The ray's origin and direction are ignored, while Unity casts the ray against the
			// scene's colliders.
			GameObject t = Input.Target;
			hit = new RaycastHit { collider = t == null ? null : t.collider };
			return t != null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Write(message == null ? "Null" : message.ToString()); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		// Where Save writes and Load reads; the player and tests set their own.
		public static string Path { get { return path; } set { path = value; Load(); } }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int fallback) { return values.TryGetValue(key, out object v) && v is int i ? i : fallback; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float fallback) { return values.TryGetValue(key, out object v) && v is float f ? f : fallback; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string fallback) { return values.TryGetValue(key, out object v) && v is string s ? s : fallback; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			if (path == null) return;
			File.WriteAllLines(path, values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p =>
				(p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + p.Key + "\t" +
				(p.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(p.Value, CultureInfo.InvariantCulture).Replace("\n", "\\n"))));
		}

		static void Load()
		{
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length < 3) continue;
				if (parts[0] == "int") values[parts[1]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
				else if (parts[0] == "float") values[parts[1]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
				else values[parts[1]] = parts[2].Replace("\\n", "\n");
			}
		}
	}

	public static class Resources
	{
		static readonly List<KeyValuePair<string, Object>> assets = new List<KeyValuePair<string, Object>>();

		// What the player ships under Resources/: a path and its asset, in the order LoadAll lists them.
		public static void Add(string path, Object asset) { assets.Add(new KeyValuePair<string, Object>(path, asset)); }
		internal static void Clear() { assets.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			foreach (KeyValuePair<string, Object> a in assets) if (a.Key == path && type.IsInstanceOfType(a.Value)) return a.Value;
			return null;
		}
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
		public static Object[] LoadAll(string path, Type type)
		{
			return assets.Where(a => (a.Key == path || a.Key.StartsWith(path + "/")) && type.IsInstanceOfType(a.Value)).Select(a => a.Value).ToArray();
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal bool done;
	}

	// A real HTTP GET; a coroutine that yields it resumes once it has an answer or an error.
	public sealed class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		readonly System.Threading.Tasks.Task<string> request;
		public string text { get; private set; }
		public string error { get; private set; }
		public WWW(string url) { request = client.GetStringAsync(url); }
		public bool isDone { get { return request.IsCompleted; } }
		internal void Wait()
		{
			try { text = request.GetAwaiter().GetResult(); }
			catch (Exception e) { text = ""; error = e.Message; }
		}
	}
}
