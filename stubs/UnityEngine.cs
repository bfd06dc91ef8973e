// Stand-in for the Unity engine (UnityEngine), not the engine itself: only the members that the
// game's scripts call, and Engine, the player loop that the example drives (scenes, frames, keys).
// Nothing is drawn or heard; audio, store links and quitting print a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object o)
		{
			// Tests only for a null reference; Unity's operator also gives false for a destroyed
			// object.
			return (object)o != null;
		}

		// The first script or component of that type on an active object of the loaded scene.
		public static Object FindObjectOfType(Type type)
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Component>()).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object
	{
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive(bool value)
		{
			// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable and, on
			// first activation, Awake; here a script whose object is hidden at load never gets
			// Awake, though Frame still gives it Start once it shows.
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.name = name;
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		// Calls the named method, public or not, on each script of this object.
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
			{
				MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
				{
					method.Invoke(script, method.GetParameters().Length == 0 ? null : new object[] { value });
					received = true;
				}
			}
			if (!received)
			{
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		// Sees only active objects of the loaded scene.
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the routine to its first yield at once; the player loop resumes it.
		public void StartCoroutine(IEnumerator routine)
		{
			// The routine runs until done or the next scene load, whatever becomes of its object;
			// Unity stops a script's coroutines when its object is deactivated.
			Engine.Resume(new Engine.Routine { steps = routine });
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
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

		public override string ToString()
		{
			return string.Format("({0}, {1}, {2})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}

		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }

		public override string ToString()
		{
			return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public Color color;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Debug.Log(name + " plays");
		}

		public void Stop()
		{
			isPlaying = false;
			Debug.Log(name + " stops");
		}

		public void Pause()
		{
			isPlaying = false;
			Debug.Log(name + " pauses");
		}
	}

	/// <summary>
	/// Values live in Engine.Prefs for this process only, unlike Unity, which keeps PlayerPrefs on
	/// disk between runs.
	/// </summary>
	public static class PlayerPrefs
	{
		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return Engine.Prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Engine.Prefs[key] = value;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Mathf
	{
		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.Key == key;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.level; } }
		public static string loadedLevelName { get { return Engine.Scenes[Engine.level]; } }

		// Takes effect after the current frame or tap.
		public static void LoadLevel(int index)
		{
			Engine.pending = index;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit: the game closes");
			Engine.Quit = true;
		}
	}

	/// <summary>
	/// The stand-in's player loop. Build makes the objects of a scene; Load and Settle load it whole
	/// and then run Awake and Start; Frame runs Start, Update and the coroutines, then a pending load.
	/// </summary>
	public static class Engine
	{
		public static string[] Scenes;
		public static Action<int> Build;
		public static readonly SortedDictionary<string, object> Prefs = new SortedDictionary<string, object>();
		public static KeyCode Key;
		public static bool Quit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static int level, pending = -1;
		static readonly List<Routine> routines = new List<Routine>();

		internal class Routine
		{
			public IEnumerator steps;
			public double wait;
		}

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static void Load(int index)
		{
			pending = index;
			Settle();
		}

		public static void Settle()
		{
			while (pending >= 0)
			{
				level = pending;
				pending = -1;
				objects = new List<GameObject>();
				routines.Clear();
				Build(level);
				foreach (MonoBehaviour script in Scripts())
				{
					Call(script, "Awake");
				}
				StartScripts();
			}
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			StartScripts();
			foreach (MonoBehaviour script in Scripts())
			{
				Call(script, "Update");
			}
			foreach (Routine routine in routines.ToArray())
			{
				routine.wait -= Time.deltaTime;
				if (routine.wait <= 0)
				{
					routines.Remove(routine);
					Run(() => Resume(routine));
				}
			}
			Key = KeyCode.None;
			Settle();
		}

		internal static void Resume(Routine routine)
		{
			if (routine.steps.MoveNext())
			{
				WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
				routine.wait = wait == null ? 0 : wait.seconds;
				routines.Add(routine);
			}
		}

		static void StartScripts()
		{
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
			{
				script.started = true;
				Call(script, "Start");
			}
		}

		static MonoBehaviour[] Scripts()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.enabled).ToArray();
		}

		static void Call(MonoBehaviour script, string methodName)
		{
			MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				Run(() => method.Invoke(script, null));
			}
		}

		// As in the engine, an exception in one script is printed and the frame goes on.
		public static void Run(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Console.WriteLine(e is TargetInvocationException ? e.InnerException : e);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Toggle : Component
	{
		/// <summary>
		/// A plain field: setting it calls nothing, unlike Unity's Toggle, whose isOn setter fires
		/// onValueChanged.
		/// </summary>
		public bool isOn;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}
