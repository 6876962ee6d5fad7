/*
 * Runs the Eating scene once for each dish flag and checks its timeline. The kept dish appears on
 * the plate, and "DontDest" shows up at the tort's position. The eating clip's DestroyCake event
 * then empties the plate. Once the clip ends, the menu loads with all four dish flags cleared and
 * IsEating set.
 */
using UnityEngine;
using Xunit;

public class EatingTests : Host
{
	static GameObject Sprite(string name, string tag = "Untagged", GameObject parent = null)
	{
		var go = Obj(name, 0, 0, tag, typeof(SpriteRenderer));
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>The eating scene with the dish that the cooking scene keeps for the flag set.</summary>
	static void BuildEating(string dish)
	{
		MainCamera();
		var kept = Sprite("блюдо", "DontDestroy");
		// Only blin gets three child parts. keks and ekler instead add plate_in, a DontDestroyFull
		// whole set and one extra sprite.
		if (dish == "blin")
			foreach (var part in new[] { "блин21", "блин22", "блин1" }) Sprite(part, "Untagged", kept);
		if (dish == "keks" || dish == "ekler")
		{
			Obj("plate_in");
			Sprite("кексы целиком", "DontDestroyFull");
			Sprite("к 1 (1)");
		}
		var peppa = Obj("peppa", 0, 0, "Untagged", typeof(Animator));
		// The 2 s clip fires DestroyCake at 1 s and wait at its end; the plate and menu checks
		// depend on both.
		peppa.GetComponent<Animator>().Clip("eating_cake", 2, (1, "DestroyCake"), (2, "wait"));
		var eating = peppa.AddComponent<EatingController>();
		eating.peppa = peppa.GetComponent<Animator>();
		eating.tort = Obj("tort", 1, -1);
		eating.tortInTarelka = Obj("tortInTarelka", -1, -1);
	}

	[Theory]
	[InlineData("blin")]
	[InlineData("keks")]
	[InlineData("egs")]
	[InlineData("ekler")]
	public void The_kept_dish_is_put_on_the_plate_eaten_and_the_menu_greets_after_eating(string dish)
	{
		// Exactly one of the four static flags is set, matching the dish this case builds.
		EatingController.blin = dish == "blin";
		EatingController.keks = dish == "keks";
		EatingController.egs = dish == "egs";
		EatingController.ekler = dish == "ekler";
		Player.Register("Eating", () => BuildEating(dish));
		Player.Register("menu", () => SplashAndMenuTests.BuildMenu());
		Player.Load("Eating");
		Run(0.1f);
		Assert.Equal(1, GameObject.Find("tortInTarelka").transform.childCount);
		Assert.Null(GameObject.Find("DontDest"));
		Run(3);
		var kept = GameObject.Find("DontDest");
		Assert.NotNull(kept);
		Assert.Equal(GameObject.Find("tort").transform.position, kept.transform.position);
		Assert.Equal("eating_cake", GameObject.Find("peppa").GetComponent<Animator>().State);
		// Between 3.1 s and 4.2 s the clip passes DestroyCake, so the plate is expected to be
		// empty.
		Run(1.1f);
		Assert.Equal(0, GameObject.Find("tortInTarelka").transform.childCount);
		Run(1);
		Assert.Equal("menu", Scene);
		Assert.False(EatingController.blin || EatingController.keks || EatingController.egs || EatingController.ekler);
		Assert.True(EatingController.IsEating);
		Run(0.1f);
		Assert.True(Logged("sound: hp-35"));
		// Static, so it is reset for later tests.
		EatingController.IsEating = false;
	}
}
