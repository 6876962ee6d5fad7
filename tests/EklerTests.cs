/*
 * Drives the eclair level, its glazing scene and the biscuit level through their stage sequences,
 * using scenes built from plain objects. Most animators come from Events, so an
 * EventSoundController sits beside each one, and the events defined with Clip fire at set times
 * after a clip starts. The eclair test checks Ekler.action after each step. The glazing test
 * checks that every eclair gets its glaze and a topping. The biscuit test checks the Biscuit
 * stage, the butter cut and the timer display. Static counters on the scripts are zeroed at a
 * test's start because they outlive a scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EklerTests : Host
{
	/// <summary>An animator on an object with EventSoundController, whose clips send the events given.</summary>
	static Animator Events(string name, float x = 0, float y = 0) =>
		Obj(name, x, y, "Untagged", typeof(Animator), typeof(EventSoundController)).GetComponent<Animator>();

	/// <summary>
	/// Tap targets here use 2D box colliders, unlike the 3D ones in the cake levels.
	/// </summary>
	static GameObject Target(string name, float x, float y, string tag = "Untagged") => Obj(name, x, y, tag, typeof(BoxCollider2D));

	/// <summary>
	/// In Unity, GameObject.Find returns only active objects, so the later Find checks on these
	/// objects show that the script has shown them.
	/// </summary>
	static GameObject Hidden(string name)
	{
		var go = Obj(name, 0, 0, "Untagged", typeof(SpriteRenderer));
		go.SetActive(false);
		return go;
	}

	static Ekler BuildEkler()
	{
		MainCamera();
		var e = Add<Ekler>("Ekler");
		e.JugAnimator = Events("jug").Clip("water", 1, (1, "WaterEnd"));
		// Clip returns the animator, so one animator can hold several clips, as the glass and
		// syringe do.
		e.WaterAnimator = Events("glass").Clip("glass", 1, (0.5f, "Glass")).Clip("waterEkler", 2, (0.5f, "PanStart"), (1.5f, "GlassEnd"));
		e.SaltAnimator = Events("salt").Clip("salt", 1, (1, "SaltEnd"));
		e.PanAnimator = Anim("pan");
		// Within its 2 s length, the flour clip fires Flour five times and FlourEnd twice, at 0.6
		// s and 1.4 s.
		e.FlourAnimator = Events("flour").Clip("flour", 2, (0.2f, "Flour"), (0.4f, "Flour"), (0.6f, "FlourEnd"), (0.8f, "Flour"), (1, "Flour"), (1.2f, "Flour"), (1.4f, "FlourEnd"));
		e.ButterAnimator = Events("butter").Clip("butterInPosition", 1, (0.5f, "SlicerEnd"));
		e.ProteinMixAnimator = Events("protein").Clip("protein_mix", 1, (1, "EndMixProtein"));
		// The first syringe clip lays three dough pieces 0.3 s apart before EndSuringe. Each of
		// the three cream clips ends with one Pena event, one per filling.
		e.SyringeAnimator = Events("syringe").Clip("syringe", 1.5f, (0.3f, "DoughEkler1"), (0.6f, "DoughEkler2"), (0.9f, "DoughEkler3"), (1.2f, "EndSuringe"))
			.Clip("cream", 1, (1, "Pena")).Clip("cream1", 1, (1, "Pena1")).Clip("cream2", 1, (1, "Pena2"));
		e.OvenDoorAnimator = Anim("oven door");
		e.OvenTrayAnimator = Events("tray").Clip("OvenTray", 1, (1, "OvenTrayEnd")).Clip("OvenTabble", 1, (1, "CloseDoor"));
		e.MasloGameObjectб = Obj("тарелка масла", -5, -7);
		e.Smoke = Hidden("smoke"); e.FireGameObject = Hidden("fire"); e.BubbleGameObject = Hidden("bubbles");
		e.LinePart = Obj("line", 0, 0, "Untagged", typeof(LineParticle));
		e.SpoonGameObject = Anim("spoon").gameObject;
		e.Knife = Obj("нож", 0, 0, "Untagged", typeof(lookat));
		e.SwitchGameObject = Target("выключатель", 0, 3);
		e.SwitchGameObject.AddComponent<SpriteRenderer>();
		// The bubble template carries the bubble tag and a child named "Particle System", and is
		// handed over through Player.Prefab.
		var bubble = Obj("bubble", 0, 0, "bubble");
		Obj("Particle System").transform.parent = bubble.transform;
		e.BubllesGameObject = Player.Prefab(bubble);
		e.WaterPan = Obj("вода в кастрюле", 0, 0, "Untagged", typeof(SpriteRenderer));
		Target("кастрюля", -6, 3, "pan");
		// Plus, minus and start begin inactive. The later Steps find them by name, so the script
		// is expected to have shown them by then.
		e.Plus = Target("plus", 2, 3); e.Minus = Target("minus", 4, 3);
		e.Plus.SetActive(false); e.Minus.SetActive(false);
		e.TimerInOven = Target("start", 6, 3);
		e.TimerInOven.SetActive(false);
		e.Enter = Obj("enter", 6, 4, "Untagged", typeof(SpriteRenderer));
		e.Minutes = Add<TextMesh>("minutes"); e.Secund = Add<TextMesh>("seconds"); e.Dot = Add<TextMesh>("dot");
		e.Pena = Hidden("крем"); e.Pena1 = Hidden("крем 1"); e.Pena2 = Hidden("крем 2");
		e.ProteinList = Enumerable.Range(0, 5).Select(i => Obj("белок " + i, 0, 0, "Untagged", typeof(SpriteRenderer))).ToList();
		e.DoughEkler = new List<GameObject> { Anim("DoughEler").gameObject, Anim("DoughEler (1)").gameObject, Anim("DoughEler (2)").gameObject };
		e.DoughEkler.ForEach(d => d.AddComponent<SpriteRenderer>());
		e.OvenEkler = new List<GameObject> { Hidden("эклер"), Hidden("эклер 1"), Hidden("эклер 2") };
		Target("кувшин", -8, -3); Target("water", -6, -3); Target("солонка", -2, -3); Target("muka", 0, -3);
		Target("шприц", 2, -3); Target("протвень", 4, -3);
		// The butter to cut is 3 units wide, with a PolygonCollider2D and a Rigidbody2D. It sits
		// at (-4, -6) under the butter plate at (-5, -7).
		var butter = Obj("maslo", -4, -6, "bootter", typeof(SpriteRenderer), typeof(PolygonCollider2D), typeof(Rigidbody2D));
		butter.transform.localScale = new Vector3(3, 1, 1);
		butter.transform.parent = e.MasloGameObjectб.transform;
		// Five eggs in a row at y = 6, x from -8 to 0, each tagged egs with a circle collider.
		// Each egg's clip carries the egg's own name and fires Egs at 0.3 s and EndEgs at 0.6 s.
		// Each egg holds two sprites named egs1 and egs2.
		for (int i = 0; i < 5; i++)
		{
			var egg = Events("egs_" + i, -8 + 2 * i, 6);
			egg.tag = "egs";
			egg.gameObject.AddComponent<CircleCollider2D>();
			egg.Clip(egg.name, 1, (0.3f, "Egs"), (0.6f, "EndEgs"));
			Obj("egs1", 0, 0, "Untagged", typeof(SpriteRenderer)).transform.parent = egg.transform;
			Obj("egs2", 0, 0, "Untagged", typeof(SpriteRenderer)).transform.parent = egg.transform;
		}
		return e;
	}

	/// <summary>Holds the pointer down and moves it diagonally back and forth.</summary>
	static void SwipeFor(float seconds)
	{
		for (int i = 0; i < seconds * 60; i++)
		{
			Player.Pointer(At(new Vector3(i % 2 == 0 ? 0.5f : -0.5f, i % 2 == 0 ? 0.5f : -0.5f)), true);
			Player.Frame();
		}
		Player.Pointer(At(Vector3.zero), false);
		Player.Frame();
	}

	[Fact]
	public void Eclair_level_goes_from_the_jug_to_the_three_fillings_and_hands_on_to_glazing()
	{
		// countegs is static, so egg events from an earlier test are not carried over.
		EventSoundController.countegs = 0;
		Player.Register("ekler", () => BuildEkler());
		Player.Load("ekler");
		Run(0.1f);
		Step("water", 0.1f);
		Assert.True(Logged("sound: hp-79"));
		Step("кувшин", 1.2f);
		Assert.Equal(3, Ekler.action);
		Run(0.5f);
		Step("water", 2);
		Assert.Equal(7, Ekler.action);
		Step("maslo", 0.2f);
		Assert.Equal(8, Ekler.action);
		// Five vertical cuts at x = -5, -4.5, -4, -3.5 and -3 cross the butter at y = -6. The test
		// expects six pieces, each still at the butter's position.
		for (int i = 1; i <= 5; i++)
			Sweep(0, new Vector3(-5.5f + 0.5f * i, -4), new Vector3(-5.5f + 0.5f * i, -8));
		Assert.Equal(6, GameObject.FindGameObjectsWithTag("butterCol").Length);
		Assert.All(GameObject.FindGameObjectsWithTag("butterCol"), p => Assert.Equal(new Vector3(-4, -6), p.transform.position));
		// Moves three pieces over the pan at (-6, 3). With the piece's outline points averaged and
		// scaled by the butter's x scale of 3, x = -6 - 3·avg puts the outline's centre at -6. For
		// avg = -0.2, x is -5.4 and the centre lands at -5.4 + 3·(-0.2) = -6.
		foreach (var piece in GameObject.FindGameObjectsWithTag("butterCol").Take(3))
			piece.transform.position = new Vector3(-6 - 3 * piece.GetComponent<PolygonCollider2D>().points.Average(p => p.x), 3);
		Run(1);
		// Three pieces reached the pan, and the action moves from 8 to 9.
		Assert.Equal(3, Ekler.EnterCollider);
		Assert.Equal(9, Ekler.action);
		Step("солонка", 1.2f);
		Assert.Equal(12, Ekler.action);
		Step("выключатель", 3.2f);
		Assert.Equal(14, Ekler.action);
		Step("muka", 2);
		Assert.Equal(21, Ekler.action);
		// 10.5 s of swiping is expected to take the action from 21 to 23 and play hp-85.
		SwipeFor(10.5f);
		Assert.Equal(23, Ekler.action);
		Assert.True(Logged("sound: hp-85"));
		Step("выключатель", 0.2f);
		Assert.Equal(25, Ekler.action);
		// Each of the five egg taps adds one: 25 + 5 = 30.
		for (int i = 0; i < 5; i++) Step("egs_" + i, 0.8f);
		Assert.Equal(30, Ekler.action);
		SwipeFor(1.5f);
		Assert.Equal(33, Ekler.action);
		Step("шприц", 1.5f);
		Assert.Equal(36, Ekler.action);
		Step("протвень", 1.2f);
		Assert.Equal(40, Ekler.action);
		// Oven timer: a minus at the start shows 60 and a plus from 60 shows 00. Each plus adds
		// five, so five presses give 25.
		Step("minus", 0.1f);
		Assert.Equal("60", GameObject.Find("minutes").GetComponent<TextMesh>().text);
		Step("plus", 0.1f);
		Assert.Equal("00", GameObject.Find("minutes").GetComponent<TextMesh>().text);
		for (int i = 0; i < 5; i++) Step("plus", 0.1f);
		Assert.Equal("25", GameObject.Find("minutes").GetComponent<TextMesh>().text);
		// Starting the timer and waiting 8 s is expected to reach action 43, with the first baked
		// eclair shown.
		Step("start", 8);
		Assert.Equal(43, Ekler.action);
		Assert.True(GameObject.Find("эклер") != null);
		Step("протвень", 1.2f);
		Assert.Equal(46, Ekler.action);
		Step("шприц", 3.5f);
		Assert.Equal(53, Ekler.action);
		Assert.True(GameObject.Find("крем 2") != null);
		// Two seconds after the last filling, the decoration scene loads.
		Run(2);
		Assert.Equal("EklerDecoration", Scene);
	}

	[Fact]
	public void Glaze_three_eclairs_then_three_toppings_show_the_button_that_loads_eating()
	{
		EatingController.ekler = false;
		// Each eclair is a child of the DontDestroy dish and holds transparent сахар and шоколад
		// glazes. The toppings sit under the inactive украшения parent at x = 4, 5, 6.
		Player.Register("EklerDecoration", () =>
		{
			MainCamera();
			var d = Add<EklerDecoration>("decoration");
			// Three sugar clips, one per eclair, each ending with EndGlaze.
			d.sugar = Events("сахарная пудра", -6, -3).Clip("sugar_1", 1, (1, "EndGlaze")).Clip("sugar_2", 1, (1, "EndGlaze")).Clip("sugar_3", 1, (1, "EndGlaze"));
			d.sugar.tag = "sugar";
			d.sugar.gameObject.AddComponent<BoxCollider2D>();
			d.shocolate = Events("шоколад", -4, -3);
			d.shocolate.tag = "shocolate";
			var dish = Obj("Блюдо", 0, 0, "DontDestroy");
			d.Ekler = Enumerable.Range(0, 3).Select(i => Obj("эклер " + i, -2 + 2 * i, 0)).ToList();
			foreach (var ekler in d.Ekler)
			{
				ekler.transform.parent = dish.transform;
				foreach (var glaze in new[] { "сахар", "шоколад" })
				{
					var g = Obj(glaze, 0, 0, "Untagged", typeof(SpriteRenderer));
					g.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
					g.transform.parent = ekler.transform;
				}
			}
			d.ingridient = Obj("украшения", 0, 0, "Untagged", typeof(DragIngridientInEkler));
			var drag = d.ingridient.GetComponent<DragIngridientInEkler>();
			drag.ListEkler = d.Ekler;
			drag.Button = Obj("button");
			drag.Button.SetActive(false);
			for (int i = 0; i < 3; i++)
				Obj("топпинг " + i, 4 + i, -3, "Untagged", typeof(SpriteRenderer), typeof(BoxCollider2D)).transform.parent = d.ingridient.transform;
			d.ingridient.SetActive(false);
		});
		Player.Load("EklerDecoration");
		Run(0.1f);
		// One tap on the sugar per eclair.
		for (int i = 0; i < 3; i++) Step("сахарная пудра", 1.2f);
		Run(2.5f);
		// The last eclair's sugar glaze is expected fully opaque, the sugar tool gone and the
		// topping parent shown.
		Assert.Equal(1, GameObject.Find("эклер 2").transform.Find("сахар").GetComponent<SpriteRenderer>().color.a, 2);
		Assert.NotNull(GameObject.Find("украшения"));
		Assert.Null(GameObject.FindWithTag("sugar"));
		Assert.True(Logged("sound: hp-63"));
		// Drags topping i from (4 + i, -3) onto eclair i at (-2 + 2i, 0). Each eclair then holds
		// its two glazes plus one topping, three children in all.
		for (int i = 0; i < 3; i++) Drag(new Vector3(4 + i, -3), new Vector3(-2 + 2 * i, 0.1f));
		Run(0.1f);
		Assert.All(Enumerable.Range(0, 3), i => Assert.Equal(3, GameObject.Find("эклер " + i).transform.childCount));
		var button = GameObject.Find("button");
		Assert.NotNull(button);
		// nextscene is called directly; the test then expects Eating with the dish kept.
		GameObject.Find("украшения").GetComponent<DragIngridientInEkler>().nextscene();
		Run(0.1f);
		Assert.Equal("Eating", Scene);
		Assert.True(EatingController.ekler);
		Assert.NotNull(GameObject.Find("Блюдо"));
		EatingController.ekler = false;
	}

	/// <summary>
	/// Events plus a BoxCollider2D and a tag, so the object can be tapped.
	/// </summary>
	static Animator Tappable(string name, float x, float y, string tag = "Untagged")
	{
		var a = Events(name, x, y);
		a.tag = tag;
		a.gameObject.AddComponent<BoxCollider2D>();
		return a;
	}

	/// <summary>
	/// Every clip that hands control back to the player fires ActiveTap at 0.5 s, through the
	/// shared ready tuple.
	/// </summary>
	static void BuildBiscuit()
	{
		MainCamera();
		var b = Add<Biscuit>("Biscuit");
		var ready = (0.5f, "ActiveTap");
		b.egsList = new List<GameObject> { Anim("яйца в миске").gameObject, Anim("яйца в миске 1").gameObject };
		for (int i = 0; i < 2; i++)
		{
			var egg = Events("яйцо " + i, -8 + 2 * i, -3).Clip("egsBiscuit", 1, ready);
			egg.tag = "egs";
			egg.gameObject.AddComponent<CircleCollider2D>();
		}
		Tappable("сахарница", -4, -3, "sugar");
		b.SugarAnimator = Events("sugar").Clip("sugarBiscuit", 1, ready);
		// The mixer holds three clips: the first mix, an upgrade that fires EndUpgradeMixer, and
		// the dough mix that fires DoughMix at 0.3 s before ActiveTap.
		b.Mixer = Tappable("mixer", -2, -3).Clip("mixer", 1, ready).Clip("upgrademixer", 1, (0.5f, "EndUpgradeMixer")).Clip("mixingtesto", 1, (0.3f, "DoughMix"), ready);
		var butter = Obj("maslo", -4, -6, "bootter", typeof(SpriteRenderer), typeof(PolygonCollider2D), typeof(Rigidbody2D)).transform;
		butter.localScale = new Vector3(3, 1, 1);
		butter.parent = Obj("тарелка масла", -5, -7).transform;
		b.ButterAnimator = Anim("butter");
		Tappable("солонка", 0, -3, "sol");
		b.Salt = Events("salt").Clip("saltBiscuit", 1, ready);
		Tappable("мука", 2, -3, "muka");
		b.Flour = Events("flour").Clip("flourBiscuit", 1, (1, "flourBiscuit"));
		Obj("мука в миске", 0, 0, "flour", typeof(Animator));
		Tappable("сода", 4, -3);
		b.Soda = Events("soda").Clip("sodaBiscuit", 1, (0.3f, "Soda"), ready);
		b.SodaEffect = Obj("soda effect");
		b.SodaEffect.SetActive(false);
		Tappable("лимон", 6, -3);
		b.Lime = Events("lime").Clip("lime", 1, (1, "EndLime"));
		b.Icebox = Tappable("холодильник", 6, 3).Clip("icedooropen", 1, ready);
		b.Miska = Tappable("миска", -6, 3, "miska").Clip("miscainicebox", 1, (0.5f, "IceBoxCloseDoor"), ready);
		b.LinePart = Obj("line", 0, 0, "Untagged", typeof(LineParticle));
		b.minute = Obj("minute", 0, 0, "Untagged", typeof(TextMesh), typeof(MeshRenderer));
		b.secund = Obj("secund", 0, 0, "Untagged", typeof(TextMesh), typeof(MeshRenderer));
		b.dot = Obj("dot", 0, 0, "Untagged", typeof(TextMesh), typeof(MeshRenderer));
		b.plus = Target("plus", 2, 3); b.minus = Target("minus", 4, 3);
		b.enter = Obj("enter", 4, 5, "Untagged", typeof(SpriteRenderer));
		b.Timer = Obj("timer");
	}

	[Fact]
	public void Biscuit_goes_from_the_eggs_to_the_timer_which_wraps_and_turns_green_at_25()
	{
		// Static, so it is zeroed before the butter pieces are moved again.
		Biscuit.EnterCollider = 0;
		Player.Register("biscuit", () => BuildBiscuit());
		Player.Load("biscuit");
		Run(0.1f);
		Step("яйцо 0", 0.6f);
		Step("яйцо 1", 0.6f);
		Step("сахарница", 0.6f);
		Step("mixer", 0.6f);
		Assert.Equal(Biscuit.Stage.butter, Biscuit.Instance.Action);
		Step("maslo", 0.1f);
		for (int i = 1; i <= 5; i++)
			Sweep(0, new Vector3(-5.5f + 0.5f * i, -4), new Vector3(-5.5f + 0.5f * i, -8));
		// Taps are expected to stay blocked after the cut. Moving three pieces onto the bowl at
		// (-6, 3) should unblock them.
		Assert.False(Biscuit.ActiveTap);
		foreach (var piece in GameObject.FindGameObjectsWithTag("butterCol").Take(3))
			piece.transform.position = new Vector3(-6 - 3 * piece.GetComponent<PolygonCollider2D>().points.Average(p => p.x), 3);
		Run(0.1f);
		Assert.True(Biscuit.ActiveTap);
		Step("солонка", 0.6f);
		Step("мука", 2.7f);
		Step("сода", 0.6f);
		Assert.True(GameObject.Find("soda effect") != null);
		Step("лимон", 2);
		Assert.Equal(Biscuit.Stage.mixingdough, Biscuit.Instance.Action);
		Step("mixer", 0.6f);
		// The second mixer step is expected to remove the flour-tagged object in the bowl.
		Assert.Null(GameObject.FindWithTag("flour"));
		Step("холодильник", 0.6f);
		Step("миска", 0.6f);
		Assert.Equal(Biscuit.Stage.timer, Biscuit.Instance.Action);
		var minute = GameObject.Find("minute").GetComponent<TextMesh>();
		// The minute display wraps as in the eclair oven: 60 after a minus, 00 after a plus, 25
		// after five more.
		Step("minus", 0.1f);
		Assert.Equal("60", minute.text);
		Step("plus", 0.1f);
		Assert.Equal("00", minute.text);
		for (int i = 0; i < 5; i++) Step("plus", 0.1f);
		Assert.Equal("25", minute.text);
		// At 25 the minute text turns pure green; comparing Color32 strings compares bytes, not
		// floats.
		Assert.Equal(new Color32(0, 255, 0, 255).ToString(), ((Color32)minute.color).ToString());
		// The enter sprite's enabled flag is expected to flip within 0.3 s, so it blinks once the
		// timer reads 25.
		bool shown = GameObject.Find("enter").GetComponent<SpriteRenderer>().enabled;
		Run(0.3f);
		Assert.NotEqual(shown, GameObject.Find("enter").GetComponent<SpriteRenderer>().enabled);
	}
}
