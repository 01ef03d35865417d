// Stand-in for the Unity engine (UnityEngine), which no registry serves: only the types and members
// that the game's scripts and the start call, plus Driver, the stand-in's own frame loop. It draws,
// plays and simulates nothing: a GUI pass lists what it would draw, a clip or a sound is only marked
// as playing, and the host delivers collisions itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		public static void Destroy(Object obj, float t = 0) => Driver.doomed.Add((obj, Time.time + t));

		public static implicit operator bool(Object obj) => obj is { destroyed: false };
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		public readonly Transform transform;

		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Driver.scene.Add(this);
		}

		/// <summary>Adds the component and, as the engine's serializer does, gives each null public
		/// GUIStyle field of a script a new style.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GUIStyle)))
			{
				field.SetValue(component, field.GetValue(component) ?? new GUIStyle());
			}
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public static GameObject FindGameObjectWithTag(string tag) => Driver.scene.FirstOrDefault(o => o.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public Component GetComponent(string type) => gameObject.components.FirstOrDefault(c => c.GetType().Name == type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time) => Driver.calls.Add(new Driver.Call { owner = this, method = methodName, due = Time.time + time });

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Driver.calls.Add(new Driver.Call { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });

		public void CancelInvoke(string methodName) => Driver.calls.RemoveAll(c => c.owner == this && c.method == methodName);

		public bool IsInvoking(string methodName) => Driver.calls.Exists(c => c.owner == this && c.method == methodName);

		/// <summary>Runs the routine up to its first yield now, and the rest in the frame loop once
		/// each wait is over.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				Driver.calls.Add(new Driver.Call { owner = this, routine = routine, due = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0) });
			}
		}

		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Transform : Component
	{
		public Vector3 position;

		private Vector3 forward = Vector3.forward;

		public void LookAt(Transform target)
		{
			var direction = target.position - position;
			if (direction.magnitude > 0)
			{
				forward = direction.normalized;
			}
		}

		/// <summary>Moves along the object's own axes: right, up and forward.</summary>
		public void Translate(Vector3 translation)
		{
			var right = Vector3.Cross(new Vector3(0, 1, 0), forward).normalized;
			position += right * translation.x + Vector3.Cross(forward, right) * translation.y + forward * translation.z;
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3(0, 0, 1);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public Vector3 normalized => this * (1 / magnitude);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var delta = target - current;
			return delta.magnitude <= maxDistanceDelta ? target : current + delta.normalized * maxDistanceDelta;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }

		public static float timeScale = 1;
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public enum PlayMode
	{
		StopAll
	}

	public class Animation : Behaviour
	{
		private string playing;

		public void Play(string animation, PlayMode mode) => playing = animation;

		public bool IsPlaying(string animation) => playing == animation;
	}

	public class AudioSource : Behaviour
	{
		public bool mute;

		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public struct Rect
	{
		public float x;

		public float y;

		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class Screen
	{
		public static int width = 800;

		public static int height = 480;
	}

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image) => Driver.drawn.Add((image?.name, position));

		/// <summary>Draws the style's background and takes the frame's click when it falls inside;
		/// a taken click is used up for the buttons after it.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			DrawTexture(position, style.normal.background);
			if (Driver.click is not { } click || click.x < position.x || click.y < position.y
				|| click.x >= position.x + position.width || click.y >= position.y + position.height)
			{
				return false;
			}
			Driver.click = null;
			return true;
		}
	}

	public static class Resources
	{
		/// <summary>A texture named after the file when Resources/PATH.png is in the build output.</summary>
		public static Object Load(string path) =>
			File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D(1, 1) { name = Path.GetFileName(path) } : null;
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value) => ints[key] = value;

		public static int GetInt(string key) => ints.GetValueOrDefault(key);

		public static void Save()
		{
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>Set by Quit, for the host to stop on.</summary>
		public static bool quit { get; internal set; }

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Console.WriteLine("load level " + index);
		}

		public static void OpenURL(string url) => Console.WriteLine("open " + url);

		public static void Quit()
		{
			quit = true;
			Console.WriteLine("quit");
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Driver.key == key;
	}

	public enum AndroidActivityIndicatorStyle
	{
		Large
	}

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
		}

		public static void StartActivityIndicator() => Console.WriteLine("activity indicator on");
	}

	/// <summary>
	/// The stand-in's own frame loop, not the engine's API. A frame advances the time, calls Start
	/// once on each new enabled script, Update on each enabled script, runs the invokes and
	/// coroutines that are due, runs OnGUI with the frame's click, then destroys what is due and
	/// clears the frame's key and click.
	/// </summary>
	public static class Driver
	{
		internal class Call
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due;
			public float rate;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();

		internal static readonly List<Call> calls = new List<Call>();

		internal static readonly List<(Object obj, float due)> doomed = new List<(Object, float)>();

		internal static (float x, float y)? click;

		internal static KeyCode? key;

		/// <summary>What the last GUI pass drew: texture names and where.</summary>
		public static readonly List<(string texture, Rect rect)> drawn = new List<(string, Rect)>();

		/// <summary>A click for the next frame, in screen pixels from the top left.</summary>
		public static void Click(float x, float y) => click = (x, y);

		/// <summary>A key held down in the next frame.</summary>
		public static void Press(KeyCode pressed) => key = pressed;

		public static void Frame(float seconds = 1 / 30f)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			var scripts = scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var script in scripts.Where(s => s.enabled && !s.started))
			{
				script.started = true;
				Send(script, "Start");
			}
			foreach (var script in scripts.Where(s => s.enabled))
			{
				Send(script, "Update");
			}
			foreach (var call in calls.Where(c => c.due <= Time.time).ToList())
			{
				if (!calls.Remove(call) || !call.owner)
				{
					continue;
				}
				if (call.routine != null)
				{
					call.owner.StartCoroutine(call.routine);
					continue;
				}
				if (call.rate > 0)
				{
					call.due = Time.time + call.rate;
					calls.Add(call);
				}
				Send(call.owner, call.method);
			}
			drawn.Clear();
			foreach (var script in scripts.Where(s => s.enabled))
			{
				Send(script, "OnGUI");
			}
			foreach (var (obj, due) in doomed.Where(d => d.due <= Time.time).ToList())
			{
				doomed.Remove((obj, due));
				obj.destroyed = true;
				if (obj is GameObject gameObject)
				{
					scene.Remove(gameObject);
					gameObject.components.ForEach(c => c.destroyed = true);
				}
			}
			click = null;
			key = null;
		}

		/// <summary>Empties the scene and sets the time, the level and the quit flag back.</summary>
		public static void Clear()
		{
			scene.Clear();
			calls.Clear();
			doomed.Clear();
			drawn.Clear();
			click = null;
			key = null;
			Time.time = 0;
			Time.timeScale = 1;
			Application.loadedLevel = 0;
			Application.quit = false;
		}

		private static void Send(MonoBehaviour script, string method) =>
			script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
	}
}
