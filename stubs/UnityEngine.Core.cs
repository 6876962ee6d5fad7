// Stand-in for the Unity engine (not the engine itself): objects, components, transforms, the
// player loop with its callbacks and coroutines, time, input, screen, logging and player prefs.
// A host (a test or the example) drives it with Player: it registers scene builders, loads a
// scene, sets the pointer and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object
	{
		internal bool destroyed;
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }

		static bool Dead(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().Name + ")";

		/// <summary>Destroys the object or component at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj) Player.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : (GameObject)target;
			if (go.transform.parent != null)
				Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects.");
			else
				go.persistent = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original is Component c ? c.gameObject : original as GameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = GameObject.Copy(source, null, map);
			foreach (var pair in map)
				if (pair.Value is Component comp)
					RemapFields(comp, map);
			Player.Wake(copy);
			return (T)map[original];
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Instantiate(original);
			Transform t = copy is Component c ? c.transform : ((GameObject)(Object)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		static void RemapFields(Component comp, Dictionary<Object, Object> map)
		{
			for (Type t = comp.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue(comp) is Object o && map.TryGetValue(o, out var mapped))
						f.SetValue(comp, mapped);
		}

		internal virtual void OnCopied() { }
		internal Object ShallowCopy() => (Object)MemberwiseClone();
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true, persistent, prefab;
		public string tag = "Untagged";
		Transform ownTransform;

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			ownTransform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			ownTransform.gameObject = this;
			components.Add(ownTransform);
			Player.objects.Add(this);
			foreach (Type t in types)
				if (t != typeof(RectTransform) && t != typeof(Transform))
					AddComponent(t);
		}

		public Transform transform => Alive(this).ownTransform;
		public GameObject gameObject => this;
		public bool activeSelf => selfActive;
		public bool activeInHierarchy => selfActive && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		
		static GameObject Alive(GameObject go)
		{
			if (go.destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
			return go;
		}

		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			if (!value) Player.Disable(this);
			selfActive = value;
			if (value) Player.Wake(this);
		}

		public T GetComponent<T>() where T : class => Alive(this).components.OfType<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() where T : class =>
			activeInHierarchy ? GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray() : new T[0];
		internal IEnumerable<T> GetComponents<T>() => components.OfType<T>();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = Alive(this);
			components.Add(c);
			if (c is MonoBehaviour && !Player.building) Player.Wake(this);
			return c;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				Player.Call(b, methodName, value);
		}

		/// <summary>Only active objects are found, as in Unity.</summary>
		public static GameObject Find(string name) => Player.Scene().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
		/// <summary>
		/// Any tag string is accepted and an unknown one gives an empty array, whereas Unity throws
		/// a UnityException for a tag not defined in the project.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Player.Scene().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

		internal static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name) { tag = source.tag, selfActive = source.selfActive };
			map[source] = copy;
			Transform from = source.transform, to = copy.transform;
			if (from is RectTransform)
			{
				copy.components.Clear();
				to = new RectTransform { gameObject = copy };
				copy.components.Add(to);
				copy.ownTransform = to;
			}
			map[from] = to;
			// A clone made without a parent starts at the original's world position and rotation.
			to.localPosition = parent == null ? from.position : from.localPosition; to.localRotation = parent == null ? from.rotation : from.localRotation; to.localScale = from.localScale;
			if (parent != null) { to.parentTransform = parent; parent.children.Add(to); }
			foreach (var c in source.components.Where(c => !(c is Transform)))
			{
				var cc = (Component)c.ShallowCopy();
				cc.gameObject = copy;
				cc.ResetCopy();
				cc.OnCopied();
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (var child in from.children.ToList())
				Copy(child.gameObject, to, map);
			return copy;
		}
	}

	public class Component : Object
	{
		GameObject owner;
		public GameObject gameObject { get => owner; internal set => owner = value; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() where T : class => gameObject.GetComponentsInChildren<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
		internal virtual void ResetCopy() { destroyed = false; }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour m && gameObject.activeInHierarchy)
				{
					if (value) Player.Wake(gameObject); else Player.Disable(m);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnableCalled;

		internal override void ResetCopy() { base.ResetCopy(); awoken = started = onEnableCalled = false; }

		/// <summary>
		/// Starts the routine even when the object is inactive, whereas Unity refuses to start a
		/// coroutine on an inactive object and logs an error.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine };
			Player.coroutines.Add(co);
			Player.Step(co);
			return co;
		}

		public static void print(object message) => Debug.Log(message);
	}

	public class YieldInstruction { }
	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int yieldFrame;
		internal double waitUntil;
	}
	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Quaternion localRot = Quaternion.identity;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation { get => localRot; set => localRot = value.Normalized; }

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 l = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), s = parentTransform.lossyScale;
				localPosition = new Vector3(Div(l.x, s.x), Div(l.y, s.y), Div(l.z, s.z));
			}
		}
		static float Div(float a, float b) => b == 0 ? 0 : a / b;
		public Quaternion rotation
		{
			get => parentTransform == null ? localRot : parentTransform.rotation * localRot;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value.Normalized;
		}
		public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);
		public int childCount => children.Count;

		/// <summary>
		/// Only direct children whose name equals the argument are searched, so a path such as
		/// "a/b" finds nothing, whereas Unity's Transform.Find follows such a path down the
		/// hierarchy.
		/// </summary>
		public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
		public Transform FindChild(string name) => Find(name);
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Rotate(Vector3 eulers) => localRotation = localRot * Quaternion.Euler(eulers);
	}

	public class RectTransform : Transform { }

	public static class Time
	{
		internal static double now;
		public static float time => (float)now;
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Input
	{
		internal static Vector3 hostPosition, position, previousPosition;
		internal static bool hostPressed, pressed, previousPressed;
		public static Vector3 mousePosition => position;
		/// <summary>
		/// Only button 0 can ever be pressed here, while Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && pressed;
		public static bool GetMouseButtonDown(int button) => button == 0 && pressed && !previousPressed;
		public static bool GetMouseButtonUp(int button) => button == 0 && !pressed && previousPressed;
		/// <summary>"Mouse X" is the pointer's sideways move since the last frame, scaled as a mouse delta.</summary>
		public static float GetAxis(string axisName) => axisName == "Mouse X" ? (position.x - previousPosition.x) * 0.1f : 0;
		internal static void BeginFrame()
		{
			previousPressed = pressed; previousPosition = position;
			pressed = hostPressed; position = hostPosition;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Width, height and dpi are fixed values that a host may overwrite, whereas in Unity they
		/// are read-only and report the real display.
		/// </summary>
		public static int width = 1280, height = 720;
		public static float dpi = 160;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }
	public enum SystemLanguage { English, Russian, Polish, Italian, French, Spanish, Portuguese, German }

	public static class Application
	{
		/// <summary>
		/// Fixed to Android and English and writable here, whereas Unity's platform and
		/// systemLanguage are read-only and report the device the player runs on.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
	}

	public static class Debug
	{
		public static void Log(object message) => Player.Write(message == null ? "Null" : message.ToString());
		public static void LogWarning(object message) => Player.Write("Warning: " + message);
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? (int)v : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
	}
}
