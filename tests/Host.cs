using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the few objects a scene's scripts look up, and drives the stand-in player loop. Each
/// test starts from a reset player with sounds on and English as the device language.
/// </summary>
public abstract class Host
{
	protected Host()
	{
		Player.Reset();
		Application.systemLanguage = SystemLanguage.English;
		Screen.width = 1280;
		Screen.height = 720;
	}

	protected static void SoundsOff() => PlayerPrefs.SetInt("Sounds", 0);

	protected static GameObject MainCamera()
	{
		var camera = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 0, -10);
		return camera;
	}

	/// <summary>An object at a position, with the given tag and components.</summary>
	protected static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged", params System.Type[] components)
	{
		var go = new GameObject(name, components) { tag = tag };
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	protected static Animator Anim(string name, float x = 0, float y = 0) => Obj(name, x, y, "Untagged", typeof(Animator)).GetComponent<Animator>();

	protected static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

	protected static void Tap(GameObject go) => Player.Tap(go);

	static Vector3 lastPoint;
	/// <summary>The screen point of a world point, seen by the main camera of the moment.</summary>
	protected static Vector3 At(Vector3 world) => Camera.main != null ? lastPoint = Camera.main.WorldToScreenPoint(world) : lastPoint;

	/// <summary>Presses at a world point, moves by (dx, dy) world units a frame for the given seconds, then lets go.</summary>
	protected static void Drag(Vector3 from, Vector3 to, float seconds = 0.2f)
	{
		Player.Pointer(At(from), true);
		Player.Frame();
		Player.Frame();
		int frames = System.Math.Max(1, (int)(seconds * 60));
		for (int i = 1; i <= frames; i++)
		{
			Player.Pointer(At(Vector3.Lerp(from, to, (float)i / frames)), true);
			Player.Frame();
		}
		Player.Pointer(At(to), false);
		Player.Frame();
	}

	/// <summary>Holds the pointer down while moving it sideways back and forth for the given seconds.</summary>
	protected static void Stir(Vector3 at, float seconds)
	{
		for (int i = 0; i < seconds * 60; i++)
		{
			Player.Pointer(At(at + new Vector3(i % 2 == 0 ? 0.3f : -0.3f, 0, 0)), true);
			Player.Frame();
		}
		Player.Pointer(At(at), false);
		Player.Frame();
	}

	/// <summary>Presses at the first world point, moves through the others and holds on each for the given seconds, then lets go.</summary>
	protected static void Sweep(float hold, params Vector3[] points)
	{
		Player.Pointer(At(points[0]), true);
		Player.Frame();
		for (int p = 1; p < points.Length; p++)
		{
			for (int i = 1; i <= 30; i++)
			{
				Player.Pointer(At(Vector3.Lerp(points[p - 1], points[p], i / 30f)), true);
				Player.Frame();
			}
			Player.Run(hold);
		}
		Player.Pointer(At(points[points.Length - 1]), false);
		Player.Frame();
	}

	protected static AudioSource Source(string name) => Add<AudioSource>(name);

	/// <summary>The three hidden drops that splashes show, below the bowl.</summary>
	protected static GameObject[] Drops() => new[] { Drop(-4, -3), Drop(-2, -3), Drop(0, -3) };

	static GameObject Drop(float x, float y)
	{
		var drop = Obj("капля", x, y, "Untagged", typeof(SpriteRenderer));
		drop.GetComponent<SpriteRenderer>().enabled = false;
		return drop;
	}

	/// <summary>Taps the object of that name and runs on for the given seconds.</summary>
	protected static void Step(string name, float seconds)
	{
		Tap(GameObject.Find(name));
		Run(seconds);
	}

	/// <summary>Three taps on the bowl splash three drops, stirring goes on for the given seconds, and the sponge wipes the drops.</summary>
	protected static void SplashStirAndWipe(float stirSeconds)
	{
		var bowl = GameObject.Find("миска");
		for (int i = 0; i < 3; i++) { Tap(bowl); Run(1.3f); }
		Stir(new Vector3(0, -1, 0), stirSeconds);
		Tap(Camera.main.gameObject);
		Sweep(0.3f, new Vector3(4, -3), new Vector3(-4, -3), new Vector3(-2, -3), new Vector3(0, -3));
		Run(0.1f);
	}

	protected static void Run(float seconds) => Player.Run(seconds);

	protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

	protected static bool Logged(string line) => Player.Log.Contains(line);

	protected static int Count(string line) => Player.Log.Count(l => l == line);
}
