// The start: sets the game going through the engine stand-in. It registers the splash scene and
// the menu scene (only the objects their scripts look up), runs the player loop from the splash,
// taps the pancake dish once the menu has greeted, and prints the log until level1 is loaded.
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
	static void Main()
	{
		Player.OnLog = System.Console.WriteLine;
		Player.Register("logo", () =>
		{
			MainCamera();
			new GameObject("logo").AddComponent<logo>();
		});
		Player.Register("menu", () =>
		{
			MainCamera();
			var menu = new GameObject("Menu").AddComponent<Menu>();
			menu.menuBlin = Dish("blin", -3);
			menu.menuKeks = Dish("keks", -1);
			menu.menuTort = Dish("tort", 1);
			menu.menuZnakVoprosa = Dish("znak", 3);
			menu.pepaAnim = new GameObject("peppa").AddComponent<Animator>();
			menu.pepamom = new GameObject("mom").AddComponent<Animator>();
		});
		Player.Load("logo");
		float menuSince = -1;
		while (SceneManager.GetActiveScene().name != "level1" && Time.time < 60)
		{
			if (SceneManager.GetActiveScene().name == "menu" && menuSince < 0)
				menuSince = Time.time;
			if (menuSince >= 0 && Time.time - menuSince > 2 && !GameObject.Find("Menu").GetComponent<Menu>().blok)
			{
				System.Console.WriteLine("tap: blin");
				Player.Tap(GameObject.Find("blin"));
				Player.Run(0.5f);
			}
			else
				Player.Frame();
		}
	}

	static void MainCamera()
	{
		var camera = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 0, -10);
	}

	static GameObject Dish(string tag, float x)
	{
		var dish = new GameObject(tag, typeof(BoxCollider)) { tag = tag };
		dish.transform.position = new Vector3(x, 0, 0);
		return dish;
	}
}
