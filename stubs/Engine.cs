// Plain stand-in of the Unity engine (not Unity itself): objects and components with Unity's life cycle,
// scaled time, Invoke and coroutines, scene loading for a host program, PlayerPrefs in a text file, and a
// renderer stand-in that prints the scene as text. Only what the game's scripts, example/ and tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool mb_Destroyed;

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.mb_Destroyed;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).mb_Keep = true;
		}

		/// <summary>
		/// Only enabled MonoBehaviours on active objects are searched in this stub, so a Transform,
		/// AudioSource or Rigidbody is never found, unlike Unity.
		/// </summary>
		public static Component FindObjectOfType(Type type)
		{
			return Engine.Live().FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			return (T)FindObjectOfType(typeof(T));
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool mb_Keep;
		bool mb_Active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mb_Active; } }
		public bool activeInHierarchy { get { return mb_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if(mb_Active == value)
				return;
			mb_Active = value;
			// Deactivating calls no OnDisable in this stub, unlike Unity.
			if(value)
			{
				Engine.Wake(this);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			// Public arrays, lists and strings start empty, as Unity's scene loading leaves them.
			foreach(FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if(field.GetValue(component) != null)
					continue;
				if(field.FieldType.IsArray)
					field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
				else if(field.FieldType == typeof(string))
					field.SetValue(component, "");
				else if(field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
					field.SetValue(component, Activator.CreateInstance(field.FieldType));
			}
			components.Add(component);
			if(!Engine.mb_Loading && activeInHierarchy)
			{
				component.Activate();
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.FirstOrDefault(c => c is T);
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			// Inactive children are included here, whereas Unity's GetComponentsInChildren skips
			// them by default.
			return components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		/// <summary>
		/// Calls the method on every component that has it, public or not.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A message no component handles does nothing here; Unity logs an error by default.
			foreach(Component component in components.ToList())
			{
				component.Call(methodName, value);
			}
		}

		public static GameObject Find(string name)
		{
			// Only an exact name matches here; Unity also accepts a path with slashes.
			return Engine.objects.FirstOrDefault(go => go && go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			// Any tag is accepted here; Unity throws for a tag that is not defined.
			return Engine.objects.FirstOrDefault(go => go && go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool mb_Awoken, mb_Started;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual string Describe()
		{
			return null;
		}

		internal void Activate()
		{
			if(!mb_Awoken)
			{
				mb_Awoken = true;
				Call("Awake");
			}
			if(!(this is Behaviour behaviour) || behaviour.enabled)
			{
				Call("OnEnable");
			}
		}

		/// <summary>
		/// Calls a method of this script by name, as the engine does; an exception is logged and the game goes on.
		/// </summary>
		internal object Call(string methodName, object value = null)
		{
			(Type, string) key = (GetType(), methodName);
			if(!methods.TryGetValue(key, out MethodInfo method))
			{
				for(Type type = GetType(); method == null && type != null; type = type.BaseType)
					method = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				methods[key] = method;
			}
			try
			{
				return method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch(TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + GetType().Name + "." + methodName + ")");
				return null;
			}
		}
	}

	public class Behaviour : Component
	{
		bool mb_Enabled = true;

		public bool enabled
		{
			get { return mb_Enabled; }
			set
			{
				// Disabling calls no OnDisable here, unlike Unity.
				bool wasEnabled = mb_Enabled;
				mb_Enabled = value;
				if(value && !wasEnabled && !Engine.mb_Loading && gameObject.activeInHierarchy)
				{
					Activate();
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		Dictionary<string, int> cancels = new Dictionary<string, int>();

		public void Invoke(string methodName, float time)
		{
			StartCoroutine(Later(methodName, time, cancels.GetValueOrDefault(methodName)));
		}

		/// <summary>
		/// Drops the pending Invokes of the method: those made before this call no longer run.
		/// </summary>
		public void CancelInvoke(string methodName)
		{
			cancels[methodName] = cancels.GetValueOrDefault(methodName) + 1;
		}

		IEnumerator Later(string methodName, float time, int cancelled)
		{
			yield return new WaitForSeconds(time);
			if(cancels.GetValueOrDefault(methodName) == cancelled)
				Call(methodName);
		}

		public void StartCoroutine(string methodName, object value = null)
		{
			StartCoroutine((IEnumerator)Call(methodName, value));
		}

		public void StartCoroutine(IEnumerator routine)
		{
			// A coroutine here keeps running while its object is inactive and stops only once the
			// object is destroyed; Unity stops coroutines when the object is deactivated.
			Engine.Resume(this, routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class WaitForSeconds
	{
		internal float mf_Seconds;

		public WaitForSeconds(float seconds)
		{
			mf_Seconds = seconds;
		}
	}

	public class Transform : Component
	{
		Transform mt_Parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return mt_Parent; }
			set
			{
				// Reparenting keeps localPosition, so the world position moves; Unity's parent
				// setter keeps the world position.
				mt_Parent?.children.Remove(this);
				mt_Parent = value;
				mt_Parent?.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Positions only add parent offsets here; Unity also applies parent rotation and
			// scale.
			get { return mt_Parent == null ? localPosition : mt_Parent.position + localPosition; }
			set { localPosition = mt_Parent == null ? value : value - mt_Parent.position; }
		}
	}

	/// <summary>
	/// The host's side of the stand-in: loads scenes through the host's builder, steps frames and prints the scene.
	/// </summary>
	public static class Engine
	{
		public static Action<string> SceneBuilder;
		public static string loadedScene;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static bool mb_Loading;
		internal static string ms_PendingScene;
		static List<(float at, Component owner, IEnumerator routine)> waiting = new List<(float, Component, IEnumerator)>();

		/// <summary>
		/// Unloads every object not kept by DontDestroyOnLoad, builds the scene, then wakes and starts its objects.
		/// </summary>
		public static void Load(string scene)
		{
			foreach(GameObject go in objects.Where(go => !Root(go).mb_Keep).ToList())
			{
				Destroy(go);
			}
			loadedScene = scene;
			mb_Loading = true;
			SceneBuilder(scene);
			mb_Loading = false;
			foreach(GameObject go in objects.Where(go => go.transform.parent == null).ToList())
			{
				Wake(go);
			}
			// The scene's scripts start before any input reaches them.
			StartScripts();
		}

		/// <summary>
		/// Ends every object, kept ones too, and starts time again: a fresh run of the game.
		/// </summary>
		public static void Reset()
		{
			objects.ToList().ForEach(Destroy);
			waiting.Clear();
			iTween.tweens.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			ms_PendingScene = null;
		}

		/// <summary>
		/// One frame: Start for scripts not yet started, Update, due Invokes and coroutines, tweens, then a
		/// requested scene load.
		/// </summary>
		public static void Step()
		{
			Time.time += Time.deltaTime;
			StartScripts();
			foreach(Component script in Live().ToList())
			{
				if(script && script.mb_Started)
					script.Call("Update");
			}
			foreach(var due in waiting.Where(w => w.at <= Time.time + 0.0001f).ToList())
			{
				waiting.Remove(due);
				if(due.owner)
					Resume(due.owner, due.routine);
			}
			iTween.Advance();
			if(ms_PendingScene != null)
			{
				string scene = ms_PendingScene;
				ms_PendingScene = null;
				Load(scene);
			}
		}

		public static void Run(float seconds)
		{
			for(int i = 0; i < Math.Round(seconds * 60); i++)
			{
				Step();
			}
		}

		/// <summary>
		/// The renderer stand-in: the loaded scene as text, an object a line.
		/// </summary>
		public static void Show()
		{
			Console.WriteLine("Scene " + loadedScene + (Time.timeScale == 0 ? " (time frozen)" : ""));
			foreach(GameObject go in objects.Where(go => go.transform.parent == null))
			{
				Show(go, "  ");
			}
		}

		static void Show(GameObject go, string indent)
		{
			string line = indent + go.name + (go.activeSelf ? "" : " (inactive)") + " at " + go.transform.position + (go.transform.localScale == Vector3.one ? "" : " scale " + go.transform.localScale);
			foreach(Component component in go.components)
			{
				string text = component.Describe();
				foreach(FieldInfo field in component.GetType().GetFields().Where(f => f.FieldType == typeof(Material)))
				{
					text = "material offset " + ((Material)field.GetValue(component))?.mainTextureOffset;
				}
				if(text != null)
					line += ", " + text + (component is Behaviour behaviour && !behaviour.enabled ? " (off)" : "");
			}
			Console.WriteLine(line);
			foreach(Transform child in go.transform.children)
			{
				Show(child.gameObject, indent + "  ");
			}
		}

		static void StartScripts()
		{
			foreach(Component script in Live().Where(c => !c.mb_Started).ToList())
			{
				script.mb_Started = true;
				script.Call("Start");
			}
		}

		internal static IEnumerable<Component> Live()
		{
			return objects.Where(go => go && go.activeInHierarchy).SelectMany(go => go.components).Where(c => c is MonoBehaviour && ((Behaviour)c).enabled);
		}

		internal static void Wake(GameObject go)
		{
			if(!go.activeInHierarchy)
				return;
			foreach(Component component in go.components.ToList())
			{
				component.Activate();
			}
			foreach(Transform child in go.transform.children.ToList())
			{
				Wake(child.gameObject);
			}
		}

		internal static void Resume(Component owner, IEnumerator routine)
		{
			if(routine != null && routine.MoveNext())
			{
				waiting.Add((Time.time + ((routine.Current as WaitForSeconds)?.mf_Seconds ?? 0), owner, routine));
			}
		}

		static GameObject Root(GameObject go)
		{
			return go.transform.parent == null ? go : Root(go.transform.parent.gameObject);
		}

		static void Destroy(GameObject go)
		{
			go.mb_Destroyed = true;
			go.components.ForEach(c => c.mb_Destroyed = true);
			objects.Remove(go);
		}
	}

	public static class Time
	{
		public static float time;
		public static float timeScale = 1;
		/// <summary>
		/// Frames are a fixed sixtieth of a second here, scaled by timeScale; Unity measures each
		/// real frame.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public static class Application
	{
		/// <summary>
		/// The scene changes after the current frame, as in Unity.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.ms_PendingScene = name;
		}

		public static void OpenURL(string url)
		{
			// Prints the address instead of opening a browser as Unity does.
			Console.WriteLine("[browser] opens " + url);
		}
	}

	/// <summary>
	/// Saved values in a plain key=value file, playerprefs.txt in the working folder.
	/// </summary>
	public static class PlayerPrefs
	{
		const string FILE = "playerprefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if(values == null)
				{
					values = new Dictionary<string, string>();
					foreach(string line in File.Exists(FILE) ? File.ReadAllLines(FILE) : new string[0])
					{
						int split = line.IndexOf('=');
						if(split > 0)
							values[line.Substring(0, split)] = line.Substring(split + 1);
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return HasKey(key) && int.TryParse(Values[key], out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return HasKey(key) ? Values[key] : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			// Every write saves the file at once; Unity writes on PlayerPrefs.Save or on quit.
			Save();
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Save()
		{
			File.WriteAllLines(FILE, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Mathf
	{
		public static int CeilToInt(float f)
		{
			return (int)Math.Ceiling(f);
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public static readonly Vector3 one = new Vector3(1, 1, 1);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		/// <summary>
		/// Exact comparison here; Unity's Vector3 == allows a tiny tolerance.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.Equals(b); }
		public static bool operator !=(Vector3 a, Vector3 b) { return !a.Equals(b); }
		public override bool Equals(object other) { return other is Vector3 v && v.x == x && v.y == y && v.z == z; }
		public override int GetHashCode() { return HashCode.Combine(x, y, z); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0, 1);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "rgba({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
		}
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play()
		{
			// Play and Stop only set isPlaying; nothing is heard, and Unity's isPlaying cannot be
			// set.
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		internal override string Describe()
		{
			return isPlaying ? "sound playing" : null;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool isKinematic;

		internal override string Describe()
		{
			// No physics runs in this stub: bodies never move, whatever useGravity says.
			return useGravity && !isKinematic ? "falling" : "held";
		}
	}

	public class Collider : Component
	{
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class HideInInspectorAttribute : Attribute
	{
	}
}
