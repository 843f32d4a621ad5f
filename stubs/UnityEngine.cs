// Stand-in for the Unity engine: the members that src/ calls, and one small frame loop (Engine) that
// the start drives. It draws nothing and simulates no physics.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// The object leaves the scene at the end of the frame.
		public static void Destroy(Object obj)
		{
			Engine.destroyed.Add(obj);
		}

		// A copy of a GameObject: new components of the same types with their public fields copied.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Only public fields are copied, and the first component is skipped because the copy
			// has its own Transform. Unity also copies serialized private fields and child
			// objects.
			foreach (var part in source.components.Skip(1))
			{
				var made = copy.AddComponent(part.GetType());
				foreach (var field in part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					field.SetValue(made, field.GetValue(part));
			}
			Engine.Call(copy, "Awake");
			Engine.Call(copy, "OnEnable");
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform => (Transform)components[0];

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Deactivating sends no OnDisable here, unlike Unity, which calls OnDisable on the
		/// object's enabled behaviours.
		/// </summary>
		public void SetActive(bool value)
		{
			bool enabling = value && !activeSelf;
			activeSelf = value;
			if (enabling)
				Engine.Call(this, "OnEnable");
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var part = (Component)Activator.CreateInstance(type);
			part.gameObject = this;
			components.Add(part);
			return part;
		}

		// Only active objects of the open scene are found.
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

		/// <summary>
		/// A message no behaviour handles is dropped silently here. Unity's SendMessage logs an
		/// error by default when it finds no receiver.
		/// </summary>
		public void SendMessage(string method, object value = null) => Engine.Call(this, method, value);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;

		// Moves along the object's own axes.
		public void Translate(Vector3 move) => position += rotation * move;

		/// <summary>
		/// Adds the turn to the stored Euler angles. This matches Unity's local-space Rotate only
		/// when every turn, old and new, is about the same single axis.
		/// </summary>
		public void Rotate(float x, float y, float z) => rotation = Quaternion.Euler(rotation.eulerAngles + new Vector3(x, y, z));
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string method, float delay) => InvokeRepeating(method, delay, 0);

		public void InvokeRepeating(string method, float delay, float rate) => Engine.invokes.Add((this, method, Engine.time + delay, rate));

		public void CancelInvoke(string method) => Engine.invokes.RemoveAll(i => i.target == this && i.method == method);

		public static void print(object message) => Console.WriteLine(message);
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

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	// Kept as Euler angles in degrees, turned about z, then x, then y, as Unity does.
	public struct Quaternion
	{
		public Vector3 eulerAngles { get; private set; }

		public static Quaternion Euler(Vector3 angles) => new Quaternion { eulerAngles = angles };

		public static Vector3 operator *(Quaternion rotation, Vector3 v)
		{
			Vector3 a = rotation.eulerAngles;
			double r = Math.PI / 180, cx = Math.Cos(a.x * r), sx = Math.Sin(a.x * r), cy = Math.Cos(a.y * r), sy = Math.Sin(a.y * r), cz = Math.Cos(a.z * r), sz = Math.Sin(a.z * r);
			double x1 = v.x * cz - v.y * sz, y1 = v.x * sz + v.y * cz;
			double y2 = y1 * cx - v.z * sx, z2 = y1 * sx + v.z * cx;
			return new Vector3((float)(x1 * cy + z2 * sy), (float)y2, (float)(z2 * cy - x1 * sy));
		}
	}

	public struct Color
	{
		public float r, g, b, a;
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 c) => new Color { r = c.r / 255f, g = c.g / 255f, b = c.b / 255f, a = c.a / 255f };
	}

	public static class Time
	{
		/// <summary>
		/// Every frame lasts exactly Engine.step, 0.02 s, so both delta times are fixed; in Unity
		/// they follow the real frame time.
		/// </summary>
		public static float deltaTime => Engine.step;
		public static float smoothDeltaTime => Engine.step;
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { Escape, UpArrow }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
	}

	public static class Random
	{
		static readonly System.Random numbers = new System.Random();

		public static int Range(int min, int max) => numbers.Next(min, max);
	}

	public static class Application
	{
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RoadRoller");
		public static string loadedLevelName;

		public static void LoadLevel(string name) => Engine.pendingLevel = name;

		public static void Quit() => Engine.quit = true;

		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

		public static void CaptureScreenshot(string file) => Console.WriteLine("CaptureScreenshot " + Path.Combine(persistentDataPath, file));
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("PlayOneShot " + clip.name);
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public bool detectCollisions = true;
	}

	public class Collider : Component { }

	public class Collision
	{
		public Collider collider;
	}

	public class Renderer : Component
	{
		public Material material { get; } = new Material();
	}

	public class Material
	{
		public Color color;
	}

	public class Sprite : Object { }

	public static class Social
	{
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser => Active.localUser;

		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);

		public static void ReportProgress(string achievement, double progress, Action<bool> callback) => Active.ReportProgress(achievement, progress, callback);
	}

	// The phone's Java bridge: each call prints itself; a result stands for the call that made it.
	public class AndroidJavaObject
	{
		readonly string id;

		public AndroidJavaObject(string className, params object[] args)
		{
			id = className;
		}

		public void Call(string method, params object[] args) => Run(method, args);

		public T Call<T>(string method, params object[] args) => Result<T>(Run(method, args));

		public T CallStatic<T>(string method, params object[] args) => Result<T>(Run(method, args));

		public T GetStatic<T>(string field) => Result<T>(id + "." + field);

		string Run(string method, object[] args)
		{
			string call = id + "." + method + "(" + string.Join(", ", args) + ")";
			Console.WriteLine("AndroidJava " + call);
			return call;
		}

		static T Result<T>(string text) => (T)(typeof(T) == typeof(string) ? text : (object)new AndroidJavaObject(text));

		public override string ToString() => id;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	// The stand-in's own frame loop, no Unity API. It holds the open scene's objects and runs the
	// scripts' messages in Unity's order, one 0.02 s frame at a time.
	public static class Engine
	{
		public const float step = 0.02f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool quit;
		internal static readonly List<Object> destroyed = new List<Object>();
		internal static readonly List<(MonoBehaviour target, string method, double due, float rate)> invokes = new List<(MonoBehaviour, string, double, float)>();
		internal static string pendingLevel;
		internal static double time;

		// Destroys the old scene's objects, builds the new one, then runs Awake, OnEnable and Start on it.
		public static void Load(string name)
		{
			objects.ToList().ForEach(o => Call(o, "OnDestroy"));
			objects.Clear();
			invokes.Clear();
			pendingLevel = null;
			Application.loadedLevelName = name;
			scenes[name]();
			var built = objects.ToList();
			built.ForEach(o => Call(o, "Awake"));
			built.ForEach(o => Call(o, "OnEnable"));
			Begin();
		}

		// The behaviours of the active objects, each started before its first Update or message.
		static List<MonoBehaviour> Begin()
		{
			var live = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in live.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			return live;
		}

		public static void Frame()
		{
			time += step;
			var live = Begin();
			// Each frame runs Update and then FixedUpdate once. Unity runs FixedUpdate before
			// Update and on its own fixed clock, zero or more times a frame.
			foreach (string message in new[] { "Update", "FixedUpdate" })
				foreach (var b in live.Where(b => b.gameObject.activeSelf))
					Call(b, message);
			foreach (var due in invokes.Where(i => i.due <= time + 1e-6).ToList())
			{
				invokes.Remove(due);
				if (due.rate > 0)
					invokes.Add((due.target, due.method, due.due + due.rate, due.rate));
				Call(due.target, due.method);
			}
			objects.RemoveAll(destroyed.Contains);
			invokes.RemoveAll(i => destroyed.Contains(i.target.gameObject));
			destroyed.Clear();
			keys.Clear();
			Time.frameCount++;
			if (pendingLevel != null)
				Load(pendingLevel);
			Begin();
		}

		// Calls the method of that name, public or not, as Unity does; an exception is printed, not thrown.
		static void Call(MonoBehaviour behaviour, string method, object value = null)
		{
			var found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				found?.Invoke(behaviour, found.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
			}
		}

		internal static void Call(GameObject target, string method, object value = null)
		{
			foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList())
				Call(behaviour, method, value);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public Sprite sprite { get; set; }
		Sprite shown;
		public Sprite overrideSprite { get => shown ?? sprite; set => shown = value; }
	}

	public class Button : Component
	{
		public Image image => GetComponent<Image>();
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievement, double progress, Action<bool> callback);
	}

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine.SceneManagement { }

namespace AOT { }
