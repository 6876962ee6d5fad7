// Stand-in for the Unity engine's player loop (not the engine itself). A host registers the builder
// of each scene (scenes are not written: a builder makes only the objects the scripts look up),
// loads a scene, sets the pointer and runs frames; the loop calls the scripts' callbacks, runs
// coroutines, tweens, animators, touches and 2D contacts, and carries out Destroy and scene loads
// at the end of each frame. Log holds Debug.Log output, sounds played and scenes loaded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<string> log = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool building;
		internal static string activeScene = "", pendingScene;

		/// <summary>Everything the game logged, the sounds it played ("sound: name") and the scenes it loaded ("scene: name").</summary>
		public static IReadOnlyList<string> Log => log;
		/// <summary>Called with each new log line as it is written.</summary>
		public static Action<string> OnLog;

		public static void Register(string scene, Action builder) => builders[scene] = builder;

		/// <summary>Loads a scene at once, as the engine does at start-up.</summary>
		public static void Load(string scene) => LoadNow(scene);

		/// <summary>Takes an object and its children out of the scene, to be handed in as a prefab.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (Transform t in Subtree(go.transform)) { t.gameObject.prefab = true; objects.Remove(t.gameObject); }
			return go;
		}

		public static void Pointer(Vector3 screenPosition, bool pressed)
		{
			Input.hostPosition = screenPosition;
			Input.hostPressed = pressed;
		}

		/// <summary>The screen point of an object's position, seen by the main camera.</summary>
		public static Vector3 ScreenPoint(GameObject go) => Camera.main.WorldToScreenPoint(go.transform.position);

		/// <summary>Presses the pointer on an object for one frame and lets it go for another.</summary>
		public static void Tap(GameObject go, float dt = 1 / 60f)
		{
			Vector3 point = ScreenPoint(go);
			Pointer(point, true); Frame(dt);
			Pointer(point, false); Frame(dt);
		}

		public static void Run(float seconds, float dt = 1 / 60f)
		{
			for (double end = Time.now + seconds - dt / 2; Time.now < end;) Frame(dt);
		}

		public static void Frame(float dt = 1 / 60f)
		{
			Time.deltaTime = dt;
			Time.now += dt;
			Time.frameCount++;
			Input.BeginFrame();
			var behaviours = Scene().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToList();
			foreach (var b in behaviours.Where(Live))
				if (!b.started) { b.started = true; Call(b, "Start"); }
			foreach (var b in behaviours.Where(Live)) Call(b, "FixedUpdate");
			Physics2D.Step();
			EasyTouch.Process();
			foreach (var b in behaviours.Where(Live)) Call(b, "Update");
			foreach (var co in coroutines.ToList())
			{
				if (co.done || !co.owner || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
				if (co.yieldFrame < Time.frameCount && Time.now >= co.waitUntil - 1e-6) Step(co);
			}
			DG.Tweening.DOTween.Step(dt);
			Animator.Step(dt);
			AudioSource.Step(dt);
			Renderer.StepVisibility();
			EndOfFrame();
		}

		static bool Live(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

		/// <summary>Destroys every object, the kept ones too, and clears the loop, the log and the prefs.</summary>
		public static void Reset()
		{
			destroyQueue.AddRange(objects);
			pendingScene = null;
			EndOfFrame();
			objects.Clear(); coroutines.Clear(); log.Clear(); builders.Clear();
			PlayerPrefs.values.Clear();
			DG.Tweening.DOTween.KillAll();
			Physics2D.contacts.Clear();
			Time.now = 0; Time.frameCount = 0;
			Input.hostPressed = Input.pressed = Input.previousPressed = false;
			activeScene = "";
		}

		internal static void Write(string line)
		{
			log.Add(line);
			OnLog?.Invoke(line);
		}

		internal static IEnumerable<GameObject> Scene() => objects.Where(g => !g.destroyed).ToList();

		internal static IEnumerable<Transform> Subtree(Transform t) => new[] { t }.Concat(t.children.ToList().SelectMany(Subtree));

		internal static void Wake(GameObject go)
		{
			if (building || go.prefab || !go.activeInHierarchy) return;
			foreach (var t in Subtree(go.transform).Where(t => t.gameObject.activeInHierarchy))
				foreach (var b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
				{
					if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
					if (b.enabled && !b.onEnableCalled && b.gameObject.activeInHierarchy) { b.onEnableCalled = true; Call(b, "OnEnable"); }
				}
		}

		internal static void Disable(GameObject go)
		{
			foreach (var t in Subtree(go.transform))
				foreach (var b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
					Disable(b);
		}

		internal static void Disable(MonoBehaviour b)
		{
			coroutines.RemoveAll(c => c.owner == (object)b);
			if (!b.onEnableCalled) return;
			b.onEnableCalled = false;
			Call(b, "OnDisable");
		}

		/// <summary>Calls a script's method by name, as the engine does; an IEnumerator method is started as a coroutine.</summary>
		internal static void Call(MonoBehaviour b, string name, object arg = null)
		{
			var key = (b.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			if (m == null) return;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator routine) b.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
		}

		internal static void LogException(Exception e) => Write("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);

		internal static void Step(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return; }
			}
			catch (Exception e) { co.done = true; LogException(e); return; }
			co.yieldFrame = Time.frameCount;
			co.waitUntil = co.routine.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
		}

		static void EndOfFrame()
		{
			while (destroyQueue.Count > 0)
			{
				var queue = destroyQueue.ToList();
				destroyQueue.Clear();
				foreach (var o in queue.Where(o => o)) DestroyNow(o);
			}
			if (pendingScene != null) { string scene = pendingScene; pendingScene = null; LoadNow(scene); }
		}

		static void DestroyNow(Object o)
		{
			if (o is GameObject go)
			{
				Disable(go);
				Transform root = go.transform;
				foreach (var t in Subtree(root).ToList())
				{
					foreach (var b in t.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(b, "OnDestroy");
					foreach (var c in t.gameObject.components) c.destroyed = true;
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
				root.parentTransform?.children.Remove(root);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour b) { Disable(b); Call(b, "OnDestroy"); }
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		static void LoadNow(string scene)
		{
			foreach (var go in Scene().Where(g => g.transform.parent == null && !g.persistent).ToList()) DestroyNow(go);
			activeScene = scene;
			Write("scene: " + scene);
			var before = new HashSet<GameObject>(objects);
			building = true;
			try { if (builders.TryGetValue(scene, out var build)) build(); }
			finally { building = false; }
			foreach (var go in Scene().Where(g => !before.Contains(g) && g.transform.parent == null)) Wake(go);
		}
	}
}
