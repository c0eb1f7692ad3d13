// Stand-in for the Unity engine (UnityEngine): the frame loop and scene loading that the host steps,
// and the engine's static services (Time, Input, Screen, Application, PlayerPrefs, Resources, Debug, Physics).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static bool building, constructing;
		internal static string pendingLevel;
		public static Action<string> output = Console.WriteLine;

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		public static void RegisterAsset(string path, Object asset)
		{
			GameObject g = asset as GameObject;
			if (g != null)
				objects.Remove(g);
			assets[path] = asset;
		}

		internal static Object Asset(string path)
		{
			if (constructing)
				throw new InvalidOperationException("Load is not allowed to be called from a MonoBehaviour constructor");
			Object a; assets.TryGetValue(path, out a); return a;
		}

		public static void Load(string name)
		{
			pendingLevel = null;
			foreach (GameObject g in objects) {
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour && c.awoken)
						Call((MonoBehaviour)c, "OnDestroy");
				g.destroyed = true;
			}
			objects.Clear();
			coroutines.Clear();
			destroys.Clear();
			Time.timeSinceLevelLoad = 0;
			Application.loadedLevelName = name;
			output("[scene] " + name + " loaded");
			building = true;
			try {
				Action builder;
				if (scenes.TryGetValue(name, out builder))
					builder();
			} finally {
				building = false;
			}
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null)
					g.AwakeTree();
		}

		public static void Step(float dt)
		{
			if (pendingLevel != null)
				Load(pendingLevel);
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			bool again = true;
			while (again) {
				again = false;
				foreach (MonoBehaviour b in Behaviours())
					if (!b.started) {
						b.started = again = true;
						Call(b, "Start");
					}
			}
			foreach (MonoBehaviour b in Behaviours())
				Call(b, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (Time.time >= c.wakeAt && c.owner.gameObject.activeInHierarchy && !c.owner.destroyed && !c.Advance())
					coroutines.Remove(c);
			foreach (MonoBehaviour b in Behaviours())
				Call(b, "OnGUI");
			foreach (KeyValuePair<float, Object> d in destroys.ToArray())
				if (Time.time >= d.Key) {
					destroys.Remove(d);
					Remove(d.Value);
				}
		}

		static void Remove(Object o)
		{
			Component c = o as Component;
			if (c != null) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject g = (GameObject)o;
			g.destroyed = true;
			foreach (Component k in g.components)
				k.destroyed = true;
			objects.Remove(g);
			foreach (Transform child in g.transform.children.ToArray())
				Remove(child.gameObject);
			g.transform.parent = null;
		}

		public static List<GameObject> All() { return new List<GameObject>(objects); }

		public static void Broadcast(string methodName, object value)
		{
			foreach (GameObject g in All())
				if (g.activeInHierarchy)
					g.SendMessage(methodName, value);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && !c.destroyed)
							list.Add((MonoBehaviour)c);
			return list;
		}

		internal static void Call(MonoBehaviour b, string methodName)
		{
			if (b.destroyed)
				return;
			MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null)
				return;
			object result = m.Invoke(b, null);
			if (result is System.Collections.IEnumerator)
				b.StartCoroutine((System.Collections.IEnumerator)result);
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeSinceLevelLoad;
		public static float timeScale = 1;
	}

	public enum KeyCode { None, Space, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static List<Touch> touches = new List<Touch>();
		public static List<KeyCode> keysHeld = new List<KeyCode>(), keysUp = new List<KeyCode>();
		public static bool mouseHeld, mouseDown;
		public static Vector3 mousePosition;

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		/// <summary>
		/// The button argument is ignored, so every button reads one shared flag, unlike Unity,
		/// which tracks each mouse button separately.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return mouseDown; }
		public static bool GetMouseButton(int button) { return mouseHeld; }
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		public static int width = 800, height = 480, sleepTimeout;
		public static ScreenOrientation orientation;
	}

	public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static string loadedLevelName = "";
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		/// <summary>
		/// Nothing is opened here, and the URL is only written to the output.
		/// </summary>
		public static void OpenURL(string url) { Engine.output("[url] " + url); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Save has an empty body and values live only in memory, whereas Unity writes PlayerPrefs
		/// to persistent storage.
		/// </summary>
		public static void Save() { }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.Asset(path); }
		public static Object Load(string path, Type type) { Object a = Engine.Asset(path); return type.IsInstanceOfType(a) ? a : null; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.output("[log] " + message); }
		/// <summary>
		/// The body is empty, while Unity draws the ray as a line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, -1); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			hitInfo.distance = maxDistance;
			direction = direction.normalized;
			bool found = false;
			foreach (GameObject g in Engine.objects)
				foreach (Component c in g.components) {
					// Only BoxCollider components can be hit here, while Unity's Raycast tests
					// every collider type.
					BoxCollider box = c as BoxCollider;
					float distance;
					Vector3 normal;
					if (box != null && g.activeInHierarchy && ((1 << g.layer) & layerMask) != 0 && box.Hit(origin, direction, out distance, out normal) && distance <= hitInfo.distance) {
						found = true;
						hitInfo.collider = box;
						hitInfo.distance = distance;
						hitInfo.point = origin + direction * distance;
						hitInfo.normal = normal;
					}
				}
			return found;
		}
	}
}
