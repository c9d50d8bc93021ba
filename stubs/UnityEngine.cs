// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): only the members that the game's scripts call,
// doing Unity's plain work in memory (scenes, messages, coroutines, frames, PlayerPrefs), with no rendering,
// sound or physics. UnityHost is the host's side, for example/ and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public static GameObject Instantiate(GameObject original)
		{
			return Instantiate (original, original.transform.position, original.transform.rotation);
		}
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var clone = new GameObject (original.name + "(Clone)", original.components.Select (c => c.Copy ()));
			clone.active = original.active;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			UnityHost.Wake (clone);
			return clone;
		}
		/// <summary>
		/// Removes the object from the scene at once, while Unity destroys it only after the
		/// current frame's updates.
		/// </summary>
		public static void Destroy(GameObject target) => UnityHost.Scene.Remove (target);
		public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true, kept;
		public GameObject(string name) : this (name, new Component[] { new Transform () })
		{
		}
		internal GameObject(string name, IEnumerable<Component> parts)
		{
			this.name = name;
			foreach (var part in parts)
			{
				Attach (part);
			}
			UnityHost.Scene.Add (this);
		}
		public Transform transform => GetComponent<Transform> ();
		public bool activeSelf => active;
		public void SetActive(bool value) => active = value;
		public T GetComponent<T>() where T : Component => components.OfType<T> ().FirstOrDefault ();
		public T AddComponent<T>() where T : Component, new() => (T)Attach (new T ());
		Component Attach(Component part)
		{
			part.gameObject = this;
			components.Add (part);
			return part;
		}
		public static GameObject Find(string name) => UnityHost.Scene.Find (o => o.active && o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T> ();
		internal Component Copy() => (Component)MemberwiseClone ();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		/// <summary>
		/// Unlike Unity's, this returns no Coroutine handle. As in Unity, the routine runs up to
		/// its first yield before the call returns.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => UnityHost.Run (this, routine);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public record struct Vector2(float x, float y)
	{
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) => new Vector2 (Mathf.Lerp (a.x, b.x, t), Mathf.Lerp (a.y, b.y, t));
		public static implicit operator Vector3(Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2 (v.x, v.y);
	}

	public record struct Vector3(float x, float y, float z);

	public record struct Quaternion(float x, float y, float z, float w)
	{
		public static readonly Quaternion identity = new Quaternion (0, 0, 0, 1);
		// Degrees, turned about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			float h = MathF.PI / 360;
			float cx = MathF.Cos (x * h), sx = MathF.Sin (x * h), cy = MathF.Cos (y * h), sy = MathF.Sin (y * h), cz = MathF.Cos (z * h), sz = MathF.Sin (z * h);
			return new Quaternion (sx * cy * cz + cx * sy * sz, cx * sy * cz - sx * cy * sz, cx * cy * sz - sx * sy * cz, cx * cy * cz + sx * sy * sz);
		}
	}

	public record struct Color(float r, float g, float b, float a)
	{
		public static readonly Color red = new Color (1, 0, 0, 1);
		public static Color Lerp(Color a, Color b, float t) => new Color (Mathf.Lerp (a.r, b.r, t), Mathf.Lerp (a.g, b.g, t), Mathf.Lerp (a.b, b.b, t), Mathf.Lerp (a.a, b.a, t));
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp (t, 0f, 1f);
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		// No sound device: nothing is heard.
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		// A fixed frame of 1/30 s.
		public static float deltaTime => timeScale / 30;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		internal static KeyCode? down;
		public static bool GetKeyDown(KeyCode key) => down == key;
	}

	public static class Application
	{
		internal static int? pending;
		internal static AsyncOperation loading;
		internal static bool quit;
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) => pending = index;
		/// <summary>
		/// Progress here rises by 0.25 a frame, so the level loads after four frames' steps; in
		/// Unity it follows the actual loading work.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(int index) => loading = new AsyncOperation { level = index };
		public static void Quit()
		{
			UnityHost.Quit ();
			quit = true;
		}
		// No browser: the address is printed.
		public static void OpenURL(string url) => Console.WriteLine ("OpenURL " + url);
	}

	public class AsyncOperation
	{
		internal int level;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> Values = new Dictionary<string, object> ();
		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue (key, out var v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue (key, out var v) && v is float f ? f : defaultValue;
		public static void SetFloat(string key, float value) => Values[key] = value;
	}

	public class WWW
	{
		public static string EscapeURL(string text) => WebUtility.UrlEncode (text);
	}

	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser ();
	}

	public class LocalUser
	{
		// No sign-in service here.
		public void Authenticate(Action<bool> callback) => callback (false);
	}

	// The host's side: scenes registered by build index, loads, frames, key presses and taps.
	public static class UnityHost
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
		}
		internal static readonly List<GameObject> Scene = new List<GameObject> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action> ();
		public static IReadOnlyList<GameObject> Objects => Scene;
		public static bool Quitted => Application.quit;
		public static void Register(int index, Action build) => builders[index] = build;
		// An object that scripts only hold in fields: not in the scene.
		public static GameObject Prefab(string name)
		{
			var prefab = new GameObject (name);
			Scene.Remove (prefab);
			return prefab;
		}
		public static void Load(int index)
		{
			Application.LoadLevel (index);
			Switch ();
		}
		public static void Press(KeyCode key) => Input.down = key;
		// A button's On Click: the public method of that name on the first active script that has it.
		public static bool Tap(string method)
		{
			foreach (var script in Behaviours (Scene.ToArray ()))
			{
				var handler = script.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (handler != null)
				{
					handler.Invoke (script, null);
					return true;
				}
			}
			return false;
		}
		public static void Frames(int count)
		{
			for (int i = 0; i < count && !Application.quit; i++)
			{
				Switch ();
				var objects = Scene.ToArray ();
				var waiting = routines.ToArray ();
				foreach (var script in Behaviours (objects).Where (s => !s.started))
				{
					script.started = true;
					Send (script, "Start");
				}
				foreach (var script in Behaviours (objects))
				{
					Send (script, "Update");
				}
				foreach (var routine in waiting)
				{
					// A routine stops only when its owner's object has left the scene; in Unity,
					// deactivating the object also stops it.
					if (!Scene.Contains (routine.owner.gameObject))
					{
						routines.Remove (routine);
					}
					else if ((routine.wait -= Time.deltaTime) <= 0)
					{
						Next (routine);
					}
				}
				var loading = Application.loading;
				if (loading != null && (loading.progress += 0.25f) >= 1)
				{
					loading.isDone = true;
					Application.loading = null;
					Application.LoadLevel (loading.level);
				}
				Input.down = null;
				Switch ();
			}
		}
		public static void Reset()
		{
			Scene.Clear ();
			routines.Clear ();
			PlayerPrefs.Values.Clear ();
			Application.pending = null;
			Application.loading = null;
			Application.quit = false;
			Application.loadedLevel = 0;
			Time.timeScale = 1;
			Input.down = null;
		}
		static IEnumerable<MonoBehaviour> Behaviours(GameObject[] objects) => objects.Where (o => o.active && Scene.Contains (o)).SelectMany (o => o.components.OfType<MonoBehaviour> ().ToArray ());
		static void Send(MonoBehaviour script, string message) => script.GetType ().GetMethod (message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes)?.Invoke (script, null);
		static void Switch()
		{
			if (Application.pending is not int index)
			{
				return;
			}
			Application.pending = null;
			Application.loadedLevel = index;
			Scene.RemoveAll (o => !o.kept);
			int first = Scene.Count;
			if (builders.TryGetValue (index, out var build))
			{
				build ();
			}
			foreach (var o in Scene.Skip (first).ToArray ())
			{
				Wake (o);
			}
		}
		internal static void Wake(GameObject o)
		{
			foreach (var script in o.components.OfType<MonoBehaviour> ().ToArray ())
			{
				// Awake is sent here even to an inactive object, while Unity waits until the
				// object is first active.
				Send (script, "Awake");
			}
		}
		internal static void Quit()
		{
			foreach (var script in Behaviours (Scene.ToArray ()))
			{
				Send (script, "OnApplicationQuit");
			}
		}
		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			routines.Add (routine);
			Next (routine);
		}
		static void Next(Routine routine)
		{
			if (routine.body.MoveNext ())
			{
				routine.wait = (routine.body.Current as WaitForSeconds)?.seconds ?? 0;
			}
			else
			{
				routines.Remove (routine);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = string.Empty;
		public Color color;
	}

	public class Slider : Component
	{
		public float value;
	}

	public class Image : Component
	{
		public Color color;
	}
}
