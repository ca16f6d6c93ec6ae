// Stand-in for the Unity engine's core (UnityEngine): objects and components, the frame loop with its
// messages and coroutines, Time, Debug, Application and PlayerPrefs. Not Unity's code: only what the
// scripts call. Host plays the engine's own part: it runs frames and clears the scene.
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
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		// Takes effect at the end of the frame.
		public static void Destroy(Object o) => Host.doomed.Add(o);

		/// <summary>
		/// Only GameObjects can be copied here, and the copy is always made active. Unity can also
		/// clone a lone component, and a copy of an inactive object stays inactive there.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Host.Copy((GameObject)original, null);
			copy.active = true;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = Host.Live().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToList();
			Component[] result = (Component[])Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}
	}

	public sealed class GameObject : Object
	{
		/// <summary>
		/// This stub accepts any string as a tag, whereas Unity throws for a tag that is not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public bool isStatic;
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			Host.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			foreach (RequireComponent need in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(need.type.IsInstanceOfType))
					Attach((Component)Activator.CreateInstance(need.type));
			return Attach(new T());
		}

		internal T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
				received |= Host.Call(script, methodName, value);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) => Host.Live().FirstOrDefault(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Live().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
		internal Component Clone() => (Component)MemberwiseClone();
		internal virtual void Copied() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs to the first yield at once; Host resumes it.
		public void StartCoroutine(IEnumerator routine) => Host.Step(new Host.Routine { owner = this, body = routine });

		// By name, the script's own method; StopCoroutine stops what was started under that name.
		public void StartCoroutine(string methodName) =>
			Host.Step(new Host.Routine { owner = this, name = methodName, body = (IEnumerator)Host.Method(this, methodName).Invoke(this, null) });
		public void StopCoroutine(string methodName) => Host.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		public static void print(object message) => Debug.Log(message);
		internal override void Copied() => started = false;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) => this.type = type;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		/// <summary>
		/// The world position here ignores the parents' scale; Unity applies it.
		/// </summary>
		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		public Vector3 forward => rotation * Vector3.forward;
		public Transform root => parentTransform == null ? this : parentTransform.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetSiblingIndex(int index)
		{
			parentTransform.children.Remove(this);
			parentTransform.children.Insert(index, this);
		}

		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1f, fixedDeltaTime = 0.02f;
	}

	public static class Debug
	{
		// The errors logged, for the host to read.
		public static readonly List<string> errors = new List<string>();
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogError(object message)
		{
			errors.Add("" + message);
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		// The level last asked for by LoadLevel, for the host to read.
		public static string levelAsked;
		/// <summary>
		/// No scene is loaded and the current one stays as it was, whereas Unity would replace it.
		/// </summary>
		public static void LoadLevel(string name) => levelAsked = name;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the life of the process, whereas Unity saves
		/// them between runs.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	/// <summary>
	/// The engine's part, not Unity API: runs frames (Start once, then Update, on every enabled script
	/// of an active object; then the coroutines that are due; then the destroys) and clears all state.
	/// </summary>
	public static class Host
	{
		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal string name;
			internal int frame;
			internal float wake;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Routine> routines = new List<Routine>();
		static int frame;

		internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy).ToList();

		/// <summary>
		/// One call runs only Start and Update, then coroutines and destroys. There is no Awake,
		/// OnEnable, FixedUpdate, LateUpdate or physics step, all of which Unity also runs.
		/// </summary>
		public static void Frame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started).ToList())
			{
				script.started = true;
				Call(script, "Start", null);
			}
			foreach (MonoBehaviour script in scripts)
				if (script && script.enabled && script.gameObject.activeInHierarchy)
					Call(script, "Update", null);
			foreach (Routine routine in routines.ToList())
				if (frame > routine.frame && Time.time + 1e-4f >= routine.wake)
				{
					routines.Remove(routine);
					Step(routine);
				}
			foreach (Object o in doomed.ToList())
				Remove(o);
			doomed.Clear();
		}

		public static void Reset()
		{
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			frame = 0;
			Time.time = Time.deltaTime = 0f;
			Time.timeScale = 1f;
			PlayerPrefs.DeleteAll();
			RenderSettings.fogColor = default;
			RenderSettings.fogDensity = 0f;
			Gizmos.last = default;
			Application.loadedLevel = 0;
			Application.levelAsked = null;
			Debug.errors.Clear();
			Social.Reset();
		}

		// The script's own method of that name, public or not.
		internal static MethodInfo Method(MonoBehaviour script, string name) =>
			script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		internal static bool Call(MonoBehaviour script, string name, object value)
		{
			MethodInfo method = Method(script, name);
			if (method == null)
				return false;
			object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
			method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}

		internal static void Step(Routine routine)
		{
			if (routine.owner && routine.body.MoveNext())
			{
				routine.frame = frame;
				routine.wake = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
				routines.Add(routine);
			}
		}

		static void Remove(Object o)
		{
			if (o is Component component)
			{
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				return;
			}
			if (!(o is GameObject g))
				return;
			g.destroyed = true;
			objects.Remove(g);
			g.components.ForEach(c => c.destroyed = true);
			foreach (Transform child in g.transform.children.ToList())
				Remove(child.gameObject);
			g.transform.parent?.children.Remove(g.transform);
		}

		// A copy with its children and scripts, each field value copied.
		internal static GameObject Copy(GameObject source, Transform parent)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, isStatic = source.isStatic, active = source.active };
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components.Skip(1))
			{
				Component clone = copy.Attach(component.Clone());
				clone.Copied();
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}
	}
}
