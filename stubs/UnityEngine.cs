// Engine stand-in: a plain replacement for the parts of Unity that the menu calls, not Unity itself.
// No renderer: objects shown or hidden and components switched on or off are printed, as are LoadLevel, OpenURL
// and Quit. Physics is a ray against box colliders. EngineLoop is the frame loop that the example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class SerializeField : Attribute {}
	public class Space : Attribute { public Space(float height) {} }

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		/// <summary>
		/// Any index other than 0 or 1 gives z here, whereas Unity throws for indexes outside 0 to
		/// 2.
		/// </summary>
		public float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	// Only the euler angles: the menu copies rotations and never combines them.
	public struct Quaternion { public Vector3 eulerAngles; }

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf { public static float Abs(float f) => Math.Abs(f); }
	public static class SleepTimeout { public const int NeverSleep = -1; }
	/// <summary>
	/// Fixed at 1280 by 720 here; Unity reports the real screen size.
	/// </summary>
	public static class Screen { public static int sleepTimeout, width = 1280, height = 720; }
	public static class Time { public static float time; }

	/// <summary>
	/// Only Began and Ended exist here; Unity also has Moved, Stationary and Canceled.
	/// </summary>
	public enum TouchPhase { Began, Ended }
	public enum KeyCode { None, Escape }
	public struct Touch { public TouchPhase phase; public Vector3 position; }

	// The host sets the input of the frame it runs.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static KeyCode keyDown;
		public static bool GetKeyDown(KeyCode key) => key == keyDown;
	}

	public class GameObject
	{
		public string name, tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			EngineLoop.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (value != activeSelf && EngineLoop.loaded)
				Console.WriteLine((value ? "shown " : "hidden ") + name);
			activeSelf = value;
		}

		/// <summary>
		/// No Awake runs for a component added after EngineLoop.Load; Unity calls Awake at once on
		/// an active object.
		/// </summary>
		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		// Calls the method of that name on every behaviour of the object, with the value where it takes one.
		public void SendMessage(string methodName, object value = null)
		{
			// A name that no behaviour has does nothing here; by default, Unity's SendMessage logs
			// an error when nothing receives it.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				EngineLoop.Call(behaviour, methodName, value);
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	// No offsets between parent and child: a parent only hides its children.
	public class Transform : Component
	{
		public Vector3 position, eulerAngles;
		public Transform parent;
		public Vector3 localPosition { get => position; set => position = value; }
		public Quaternion rotation { get => new Quaternion { eulerAngles = eulerAngles }; set => eulerAngles = value.eulerAngles; }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (value != isEnabled && EngineLoop.loaded)
					Console.WriteLine($"{name} {GetType().Name} {(value ? "on" : "off")}");
				isEnabled = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void Invoke(string methodName, float time) => EngineLoop.invokes.Add((Time.time + time, this, methodName));
		/// <summary>
		/// Returns nothing, and the routine keeps running while its object is hidden; Unity returns
		/// a Coroutine and stops coroutines on a deactivated object.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => EngineLoop.Resume(routine);
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The screen lies straight on the world's x/y plane, 100 pixels a unit, its centre on the origin.
	public class Camera : Behaviour
	{
		public Ray ScreenPointToRay(Vector3 pos) => new Ray(new Vector3((pos.x - Screen.width / 2f) / 100, (pos.y - Screen.height / 2f) / 100, -50), new Vector3(0, 0, 1));
		public Vector3 WorldToScreenPoint(Vector3 pos) => new Vector3(pos.x * 100 + Screen.width / 2f, pos.y * 100 + Screen.height / 2f, pos.z + 50);
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit { public Collider collider; public float distance; }
	public class Collider : Component {}
	public class BoxCollider : Collider { public Vector3 size = new Vector3(1, 1, 1); }

	public static class Physics
	{
		// The nearest box collider of an active object that the ray enters within maxDistance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			foreach (BoxCollider box in EngineLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()))
			{
				// Near starts at 0, so a ray that begins inside a box hits it; Unity's Raycast
				// does not detect a collider the ray starts inside.
				float near = 0, far = hitInfo.collider == null ? maxDistance : hitInfo.distance;
				for (int axis = 0; axis < 3 && near <= far; axis++)
				{
					float from = ray.origin[axis], step = ray.direction[axis];
					float min = box.transform.position[axis] - box.size[axis] / 2, max = min + box.size[axis];
					if (step == 0)
					{
						if (from < min || from > max)
							far = -1;
						continue;
					}
					float t1 = (min - from) / step, t2 = (max - from) / step;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far)
					hitInfo = new RaycastHit { collider = box, distance = near };
			}
			return hitInfo.collider != null;
		}
	}

	public class GUITexture : Behaviour {}
	public class Texture2D {}
	public class SpriteRenderer : Component { public Color color = new Color(1, 1, 1, 1); }
	public class TextMesh : Component { public string text; }

	public class Material
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;
	}

	public static class AudioListener { public static float volume = 1; }
	public class AudioSource : Component
	{
		public void Play() => Console.WriteLine($"sound {name} played at volume {AudioListener.volume}");
	}

	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public static class Application
	{
		public static void LoadLevel(string name) => Console.WriteLine("Application.LoadLevel " + name);
		public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL " + url);
		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			EngineLoop.quit = true;
		}
	}

	// Kept as key=value lines in a file in the working directory, written at every change.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;
		static Dictionary<string, string> Prefs => prefs ??= File.Exists(FileName)
			? File.ReadAllLines(FileName).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out string v) ? v : defaultValue;
		public static void SetInt(string key, int value) => SetString(key, value.ToString());
		public static void SetString(string key, string value) { Prefs[key] = value; Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
		static void Save() => File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "=" + p.Value));
	}

	// The host's side of the engine: Load runs every Awake of the built scene, Frame runs one frame on the game clock:
	// Start before a behaviour's first Update, Update of active behaviours, due Invokes, due coroutine steps.
	public static class EngineLoop
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(float due, MonoBehaviour behaviour, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		static readonly List<(float due, IEnumerator routine)> routines = new List<(float, IEnumerator)>();
		public static bool loaded, quit;

		public static void Clear()
		{
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			loaded = quit = false;
			Time.time = 0;
		}

		static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		public static void Load()
		{
			loaded = true;
			// Awake runs on every behaviour here, hidden objects included; Unity calls it only on
			// active objects.
			foreach (MonoBehaviour behaviour in Behaviours())
				Call(behaviour, "Awake");
		}

		public static void Frame(float deltaTime)
		{
			Time.time += deltaTime;
			// Start runs here even for disabled behaviours and hidden objects; Unity waits until
			// the behaviour is enabled and active.
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.enabled && b.gameObject.activeInHierarchy))
				Call(behaviour, "Update");
			foreach (var invoke in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
			{
				invokes.Remove(invoke);
				Call(invoke.behaviour, invoke.method);
			}
			foreach (var step in routines.Where(r => r.due <= Time.time).ToList())
			{
				routines.Remove(step);
				Resume(step.routine);
			}
		}

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
		}

		internal static void Call(MonoBehaviour behaviour, string methodName, object value = null)
		{
			MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}
}
