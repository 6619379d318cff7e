// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement), not the engine itself:
// only the members that the scripts in src/ call, plus the frame loop (Engine) and the scene hook
// (SceneManager) that a host program drives. No drawing, no sound, no physics beyond box overlaps.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// As in Unity, a destroyed object compares equal to null and converts to false.
	/// </summary>
	public class Object
	{
		public string name;

		internal virtual bool Dead => false;

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.Dead;

		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj) => (obj as GameObject)?.Destroy();

		public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).Keep();

		/// <summary>
		/// A live copy of the object with copies of its components, awake at once.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			foreach (var component in original.components)
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awake(copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool destroyed;
		internal bool kept;

		internal override bool Dead => destroyed;

		/// <summary>
		/// The new object joins the live scene, as in Unity.
		/// </summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
			foreach (Type type in components)
				AddComponent(type);
		}

		/// <summary>
		/// Stands for a prefab asset: an object outside every scene, never found nor updated, only
		/// copied by Instantiate.
		/// </summary>
		public static GameObject Asset(string name, params Type[] components)
		{
			var asset = new GameObject(name, components);
			Engine.objects.Remove(asset);
			return asset;
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		/// <summary>
		/// Live objects only, the oldest first.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag);

		IEnumerable<GameObject> Children() => Engine.objects.Where(o => ReferenceEquals(o.transform.parent, transform)).ToList();

		internal void Destroy()
		{
			destroyed = true;
			Engine.objects.Remove(this);
			foreach (var child in Children())
				child.Destroy();
		}

		internal void Keep()
		{
			kept = true;
			foreach (var child in Children())
				child.Keep();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal override bool Dead => gameObject.Dead;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	/// <summary>
	/// Position is world space; a child's follows its parent's.
	/// </summary>
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion rotation;

		public Vector3 position
		{
			get => parent ? parent.position + localPosition : localPosition;
			set => localPosition = parent ? value - parent.position : value;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Scheduled { target = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(s => s.target == this && s.method == methodName);
		}
	}

	/// <summary>
	/// Stand-in for Unity's player loop. The host calls Frame once per step of Time.deltaTime: Start
	/// for new behaviours, FixedUpdate, collisions, Update, due InvokeRepeating calls, then the scene
	/// that Application.LoadLevel asked for.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();

		internal class Scheduled
		{
			public MonoBehaviour target;
			public string method;
			public float next, rate;
		}

		internal static readonly List<Scheduled> invokes = new List<Scheduled>();
		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		internal static string pendingScene;

		static List<MonoBehaviour> Behaviours() =>
			objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

		static void Send(MonoBehaviour target, string method, params object[] args)
		{
			if (!target.Dead)
				target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		public static void Frame()
		{
			foreach (var b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (var b in Behaviours().Where(b => b.started))
				Send(b, "FixedUpdate");
			Collide();
			foreach (var b in Behaviours().Where(b => b.started))
				Send(b, "Update");
			foreach (var s in invokes.ToList())
			{
				if (invokes.Contains(s) && Time.time >= s.next)
				{
					s.next = Time.time + s.rate;
					Send(s.target, s.method);
				}
			}
			Time.time += Time.deltaTime;
			if (pendingScene != null)
				Load();
		}

		/// <summary>
		/// OnCollisionEnter2D goes to both objects when two boxes start to overlap.
		/// </summary>
		static void Collide()
		{
			var colliders = objects.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (!a.Contains(b.transform.position, b.size))
						touching.Remove((a, b));
					else if (touching.Add((a, b)))
					{
						foreach (var m in a.gameObject.GetComponents<MonoBehaviour>())
							Send(m, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
						foreach (var m in b.gameObject.GetComponents<MonoBehaviour>())
							Send(m, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
					}
				}
			}
		}

		static void Load()
		{
			string scene = pendingScene;
			pendingScene = null;
			foreach (var o in objects.Where(o => !o.kept).ToList())
				o.Destroy();
			SceneManagement.SceneManager.sceneBuilder(scene);
			foreach (var o in objects.ToList())
				Awake(o);
		}

		internal static void Awake(GameObject o)
		{
			foreach (var b in o.GetComponents<MonoBehaviour>().Where(b => !b.awoken))
			{
				b.awoken = true;
				Send(b, "Awake");
			}
		}
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
		public static float time;
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android, WP8Player }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		/// <summary>
		/// Takes effect at the end of the current frame.
		/// </summary>
		public static void LoadLevel(string name) => Engine.pendingScene = name;

		public static void Quit() => Environment.Exit(0);
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>
	/// Set by the host.
	/// </summary>
	public static class Input
	{
		public static bool mouseDown;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static bool GetMouseButton(int button) => button == 0 && mouseDown;

		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];
	}

	/// <summary>
	/// Orthographic only.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (2 * point.x - Screen.width) * orthographicSize / Screen.height,
				c.y + (2 * point.y - Screen.height) * orthographicSize / Screen.height, c.z + point.z);
		}
	}

	/// <summary>
	/// A box of the given size, in world units, centred on its object.
	/// </summary>
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Contains(Vector2 point, Vector2 grow = default)
		{
			Vector3 c = transform.position;
			return Math.Abs(point.x - c.x) * 2 < size.x + grow.x && Math.Abs(point.y - c.y) * 2 < size.y + grow.y;
		}
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public static class Physics2D
	{
		/// <summary>
		/// The live collider whose box holds the point, the lowest z first, then the oldest.
		/// </summary>
		public static Collider2D OverlapPoint(Vector2 point) =>
			Engine.objects.SelectMany(o => o.components.OfType<Collider2D>())
				.Where(c => c.enabled && c.Contains(point)).OrderBy(c => c.transform.position.z).FirstOrDefault();
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public class Renderer : Behaviour
	{
		public Bounds bounds = new Bounds { size = new Vector3(1, 1, 0) };
	}

	/// <summary>
	/// Records what was asked; nothing is animated.
	/// </summary>
	public class Animator : Behaviour
	{
		public Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => parameters[name] = value;
	}

	/// <summary>
	/// Counts what was asked; nothing is heard.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public int playCount;

		public void Play() => playCount++;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Canvas : Behaviour
	{
	}

	public class RectTransform : Component
	{
		public Rect rect;
	}

	public class Sprite : Object
	{
	}

	public static class Resources
	{
		/// <summary>
		/// An object named after the file when Resources/path.png lies beside the program, else null.
		/// </summary>
		public static T Load<T>(string path) where T : Object, new() =>
			File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new T { name = Path.GetFileName(path) } : null;
	}

	/// <summary>
	/// Kept in PlayerPrefs.json in the working folder, written at each change.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string file;

		static Dictionary<string, string> Values()
		{
			if (values == null)
			{
				file = Path.GetFullPath("PlayerPrefs.json");
				values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
			}
			return values;
		}

		static void Set(string key, string value)
		{
			Values()[key] = value;
			File.WriteAllText(file, JsonSerializer.Serialize(values));
		}

		public static int GetInt(string key, int defaultValue = 0) => Values().TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;

		public static void SetInt(string key, int value) => Set(key, value.ToString());

		public static string GetString(string key) => Values().TryGetValue(key, out string v) ? v : "";

		public static void SetString(string key, string value) => Set(key, value);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) => (int)Math.Floor(f);
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds)
		{
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black => new Color(0, 0, 0, 1);
		public static Color clear => new Color(0, 0, 0, 0);

		public static Color Lerp(Color from, Color to, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// The stand-in's scene hook: no scene files exist, so the host builds the named scene's objects
	/// here when a load takes effect.
	/// </summary>
	public static class SceneManager
	{
		public static Action<string> sceneBuilder;
	}
}
