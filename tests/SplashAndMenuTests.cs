/*
 * Covers the splash scene and the dish menu. The splash hands over to menu after three seconds,
 * and the menu's greeting, count reset, dish choice, silent mode and idle pulsing are checked
 * through logged sounds, scene names and object scales. BuildMenu is shared with PartsTests.
 */
using UnityEngine;
using Xunit;

public class SplashAndMenuTests : Host
{
	/// <summary>
	/// Each dish object carries a tag equal to its name and a collider so it can be tapped.
	/// </summary>
	internal static Menu BuildMenu()
	{
		MainCamera();
		var menu = Add<Menu>("Menu");
		menu.menuBlin = Obj("blin", -3, 0, "blin", typeof(BoxCollider));
		menu.menuKeks = Obj("keks", -1, 0, "keks", typeof(BoxCollider));
		menu.menuTort = Obj("tort", 1, 0, "tort", typeof(BoxCollider));
		menu.menuZnakVoprosa = Obj("znak", 3, 0, "znak", typeof(BoxCollider));
		menu.pepaAnim = Anim("peppa");
		menu.pepamom = Anim("mom");
		return menu;
	}

	[Fact]
	public void Splash_opens_the_menu_three_seconds_after_it_starts()
	{
		Player.Register("logo", () => Add<logo>("logo"));
		Player.Load("logo");
		Run(2.9f);
		Assert.Equal("logo", Scene);
		Run(0.2f);
		Assert.Equal("menu", Scene);
	}

	[Fact]
	public void Menu_greets_resets_the_count_and_the_pancake_dish_loads_level1_once_chosen()
	{
		// A non-zero count shows that loading the menu resets it to 0.
		countblin.count = 4;
		Player.Register("menu", () => BuildMenu());
		Player.Load("menu");
		Run(0.1f);
		Assert.True(Logged("sound: hp-1"));
		Assert.Equal(0, countblin.count);
		// The blin tap logs gm-3; the keks tap straight after must not change the choice, so
		// level1 loads with gm-6 logged and gm-5 not.
		Tap(GameObject.Find("blin"));
		Tap(GameObject.Find("keks"));
		Assert.True(Logged("sound: gm-3"));
		Run(2);
		Assert.Equal("level1", Scene);
		Assert.True(Logged("sound: gm-6"));
		Assert.False(Logged("sound: gm-5"));
	}

	[Fact]
	public void Menu_greets_with_hp35_after_eating()
	{
		// Set before load, this swaps the greeting from hp-1 to hp-35; it is reset at the end so
		// other tests see false.
		EatingController.IsEating = true;
		Player.Register("menu", () => BuildMenu());
		Player.Load("menu");
		Run(0.1f);
		Assert.True(Logged("sound: hp-35"));
		Assert.False(Logged("sound: hp-1"));
		EatingController.IsEating = false;
	}

	[Theory]
	[InlineData("blin", "level1")]
	[InlineData("keks", "level2")]
	[InlineData("tort", "level3")]
	[InlineData("znak", "level4")]
	public void Each_dish_loads_its_level_with_sounds_off(string dish, string level)
	{
		// With sounds off, a tap loads the dish's level within half a second and no line starting
		// with "sound:" is logged.
		SoundsOff();
		Player.Register("menu", () => BuildMenu());
		Player.Load("menu");
		Run(0.1f);
		Tap(GameObject.Find(dish));
		Run(0.5f);
		Assert.Equal(level, Scene);
		Assert.DoesNotContain(Player.Log, l => l.StartsWith("sound:"));
	}

	[Fact]
	public void Menu_pulses_one_dish_every_ten_seconds()
	{
		SoundsOff();
		Player.Register("menu", () => BuildMenu());
		Player.Load("menu");
		// At 10.2 s exactly one dish is scaled above 1.01, and 1.5 s later every dish is back to
		// scale 1.
		Run(10.2f);
		var dishes = new[] { "blin", "keks", "tort", "znak" };
		Assert.Single(dishes, d => GameObject.Find(d).transform.localScale.x > 1.01f);
		Run(1.5f);
		Assert.All(dishes, d => Assert.Equal(1, GameObject.Find(d).transform.localScale.x, 3));
	}
}
