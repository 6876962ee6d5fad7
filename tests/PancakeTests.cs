/*
 * Drives the pancake scenes end to end through the Host harness. Each scene is registered with a
 * builder that creates its objects and wires them into the scene script's fields, then loaded and
 * advanced by simulated time, taps and drags. The tests cover level1, plita, blinsl and stolblin,
 * and check scene names, logged sounds and shared static state such as level1.deystivie,
 * countblin.count, blinup's zone flags and EatingController.blin. Those statics outlive a test, so
 * tests that depend on them set them first, and some reset them at the end.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PancakeTests : Host
{
	/// <summary>
	/// Internal so other test classes can reuse it. The six tagged collider objects in a row at y=2
	/// are the ingredients the tests tap by name, and the bowl tagged miska is the only entry in
	/// DestroyEnd.
	/// </summary>
	internal static level1 BuildLevel1()
	{
		MainCamera();
		var l = Add<level1>("level1");
		l.pepaAnim = Anim("peppa");
		l.sovok = Anim("sovok"); l.sol = Anim("sol"); l.loska = Anim("loska"); l.egs = Anim("egs"); l.oil = Anim("oil");
		l.milk = Anim("milk"); l.cam = Anim("cam"); l.muka1 = Anim("muka1"); l.mukabanka = Anim("mukabanka");
		l.saxarok = Anim("saxarok"); l.egsr = Anim("egsr"); l.oilkapli = Anim("oilkapli"); l.testonalivat = Anim("testonalivat"); l.brizg = Anim("brizg");
		l.mloshka = Obj("mloshka", 0, 0, "Untagged", typeof(Animator), typeof(SpriteRenderer));
		l.testo = Obj("testo", 0, 0, "Untagged", typeof(SpriteRenderer));
		l.loshkaAudio = Source("loshka"); l.gubkaAudio = Source("gubkaAudio");
		l.kapli = Drops();
		l.gubka = Obj("губка", 4, -3, "Untagged", typeof(BoxCollider));
		Obj("muka", -5, 2, "muka", typeof(BoxCollider));
		Obj("солонка", -3, 2, "sol", typeof(BoxCollider));
		Obj("сахар", -1, 2, "saxar", typeof(BoxCollider));
		Obj("яйцо", 1, 2, "egs", typeof(BoxCollider));
		Obj("масло", 3, 2, "maslo", typeof(BoxCollider));
		Obj("молоко", 5, 2, "moloko", typeof(BoxCollider));
		l.DestroyEnd = new[] { Obj("миска", 0, 0, "miska", typeof(BoxCollider)) };
		return l;
	}

	/// <summary>
	/// A tap on the camera object is the pour input; the run length is how long the pour gets
	/// before the next check.
	/// </summary>
	static void Pour(float seconds)
	{
		Tap(Camera.main.gameObject);
		Run(seconds);
	}

	[Fact]
	public void Batter_goes_through_its_eight_steps_and_loads_plita()
	{
		Player.Register("level1", () => BuildLevel1());
		Player.Load("level1");
		Run(0.5f);
		// The greeting sound must already be logged half a second after load.
		Assert.True(Logged("sound: hp-2"));
		// Each Step is followed by enough time for the level to accept the next tap; after four
		// ingredients the counter stands at 5.
		Step("muka", 3.5f);
		Step("солонка", 2.5f);
		Step("сахар", 3.5f);
		Step("яйцо", 2.5f);
		Assert.Equal(5, level1.deystivie);
		// Oil and milk each need a pour on top of their tap before the counter moves, to 6 and
		// then 7.
		Step("масло", 1.3f);
		Pour(4.5f);
		Assert.Equal(6, level1.deystivie);
		Step("молоко", 1.3f);
		Pour(6.5f);
		Assert.Equal(7, level1.deystivie);
		// By step 7 no object named "яйцо 1" may remain.
		Assert.Null(GameObject.Find("яйцо 1"));
		// After a 3.1 second pause, SplashStirAndWipe covers the last step and the level hands
		// over to plita.
		Run(3.1f);
		SplashStirAndWipe(5.1f);
		Assert.Equal("plita", Scene);
	}



	/// <summary>
	/// Tapping солонка first is out of order: the counter stays at 1, its value at load, and only
	/// the mimo flag is raised.
	/// </summary>
	[Fact]
	public void A_wrong_ingredient_only_raises_the_hint()
	{
		Player.Register("level1", () => BuildLevel1());
		Player.Load("level1");
		Tap(GameObject.Find("солонка"));
		Run(4);
		Assert.Equal(1, level1.deystivie);
		Assert.True(level1.mimo);
	}

	/// <summary>
	/// The slider under the blinup gauge runs from 0 to 100, and p.sli is its object; ToCooking
	/// treats that object becoming active as the start of the flip phase.
	/// </summary>
	static plita BuildPlita()
	{
		MainCamera();
		var p = Add<plita>("plita");
		p.miska = Obj("миска", 2, 0, "Untagged", typeof(Animator), typeof(BoxCollider)).GetComponent<Animator>();
		p.blin = Anim("блин"); p.PepaAnimator = Anim("peppa"); p.TextSize = Anim("text");
		p.dum = Add<ParticleSystem>("дым");
		p.tcount = Add<Text>("count");
		p.buttonnext = Obj("next");
		var slider = Add<Slider>("Slider");
		slider.maxValue = 100;
		p.sli = slider.gameObject;
		var gauge = Add<blinup>("gauge");
		gauge.slider = slider;
		gauge.auds = gauge.gameObject.AddComponent<AudioSource>();
		return p;
	}

	/// <summary>Brings the bowl to the pan, tilts it and pours, until the pancake cooks.</summary>
	static plita ToCooking()
	{
		// The builder closure assigns this, so the caller gets the instance the player created on
		// load.
		plita p = null;
		Player.Register("plita", () => p = BuildPlita());
		Player.Load("plita");
		Run(0.5f);
		// Two taps on the bowl, 1.5 seconds apart; the loop then steps single frames until the
		// gauge slider is active.
		Tap(GameObject.Find("миска"));
		Run(1.5f);
		Tap(GameObject.Find("миска"));
		while (!p.sli.activeSelf) Player.Frame();
		return p;
	}

	/// <summary>Runs until the flip gauge is in the zone given, then taps.</summary>
	static void FlipWhen(System.Func<bool> zone)
	{
		while (blinup.stop || !zone()) Player.Frame();
		// The flip is sent on the first frame where blinup.stop is false and the zone holds.
		Tap(Camera.main.gameObject);
	}

	/// <summary>
	/// A flip in the middle zone counts one pancake, shows "1" in tcount, and stolblin is loaded
	/// within 5.2 seconds.
	/// </summary>
	[Fact]
	public void A_flip_in_the_middle_zone_counts_the_pancake_and_loads_stolblin()
	{
		countblin.count = 0;
		var p = ToCooking();
		FlipWhen(() => blinup.norm);
		Assert.Equal(1, countblin.count);
		Assert.Equal("1", p.tcount.text);
		Run(5.2f);
		Assert.Equal("stolblin", Scene);
	}

	[Fact]
	public void A_weak_flip_costs_two_seconds_of_cooking()
	{
		SoundsOff();
		countblin.count = 0;
		var p = ToCooking();
		// Taken when cooking starts so the smoke checks sit at fixed offsets. A normal pancake
		// smokes by 8.1 s (see the burn test); here smoke must still be off at 9.5 s and on by
		// 10.5 s, two seconds later.
		float cooking = Time.time;
		FlipWhen(() => blinup.nedobros);
		Assert.Equal(0, countblin.count);
		Run(cooking + 9.5f - Time.time);
		Assert.False(p.dum.isPlaying);
		Run(1);
		Assert.True(p.dum.isPlaying);
	}

	/// <summary>
	/// "scene: plita" is logged once for the first load; the second entry must come between 2.8 and
	/// 3.2 seconds after the flip.
	/// </summary>
	[Fact]
	public void A_too_strong_flip_reloads_plita_after_three_seconds()
	{
		ToCooking();
		FlipWhen(() => blinup.perebros);
		Assert.True(Logged("sound: pancake stuck"));
		Run(2.8f);
		Assert.Equal(1, Count("scene: plita"));
		Run(0.4f);
		Assert.Equal(2, Count("scene: plita"));
	}

	/// <summary>
	/// Smoke and the burned sound appear by 8.1 s. The reload must fall between 14.9 s (8.1 + 6.8)
	/// and 15.1 s after cooking starts.
	/// </summary>
	[Fact]
	public void A_pancake_left_too_long_burns_and_plita_reloads_at_fifteen_seconds()
	{
		var p = ToCooking();
		Run(8.1f);
		Assert.True(p.dum.isPlaying);
		Assert.True(Logged("sound: burned"));
		Run(6.8f);
		Assert.Equal(1, Count("scene: plita"));
		Run(0.2f);
		Assert.Equal(2, Count("scene: plita"));
	}

	/// <summary>
	/// The pan collider is a thin 3 by 0.2 strip offset one unit below the pan's centre. The
	/// pancake object becomes prefabblin, and the plate, table, next and lose objects are what
	/// decide each drop.
	/// </summary>
	static blinsl BuildBlinsl()
	{
		MainCamera();
		var b = Add<blinsl>("blinsl");
		b.scovoroda = Anim("pan animator");
		var pan = Obj("сковорода", -4, 0, "Untagged", typeof(BoxCollider2D));
		var panCollider = pan.GetComponent<BoxCollider2D>();
		panCollider.size = new Vector2(3, 0.2f);
		panCollider.offset = new Vector2(0, -1);
		var pancake = Obj("блин", -4, 0, "blin", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(dropblin));
		b.prefabblin = Player.Prefab(pancake);
		Obj("тарелка", 3, -2, "Untagged", typeof(BoxCollider2D), typeof(dropscript));
		// A default 1 by 1 box scaled by 4 and 0.5 around y=-4.5 spans y from -4.75 to -4.25.
		Obj("стол", 0, -4.5f, "Untagged", typeof(BoxCollider2D), typeof(StolBlinCollider)).transform.localScale = new Vector3(4, 0.5f, 1);
		b.btnnext = Obj("next");
		b.PanelLoseGameObject = Obj("lose");
		b.tblin = Add<Text>("count");
		b.LosserText = Add<Text>("lose text");
		return b;
	}

	[Fact]
	public void Each_pancake_dragged_onto_the_plate_counts_down_and_next_loads_stolblin()
	{
		// Two pancakes to place; each good drop lowers the shown count by one, and the next button
		// appears at 0.
		countblin.count = 2;
		blinsl b = null;
		Player.Register("blinsl", () => b = BuildBlinsl());
		Player.Load("blinsl");
		Run(0.1f);
		Assert.False(b.btnnext.activeSelf);
		// Let go while it touches the plate, which has already retagged it.
		Drag(new Vector3(-4, 0), new Vector3(3, -1.6f));
		Run(0.1f);
		Assert.Equal("1", b.tblin.text);
		Run(1.1f);
		// After the first drop no exception may be logged, and exactly one object still carries
		// the blin tag.
		Assert.DoesNotContain(Player.Log, l => l.StartsWith("Exception"));
		Assert.Single(GameObject.FindGameObjectsWithTag("blin"));
		// The second drop is released higher on the plate, at y=-0.4.
		Drag(new Vector3(-4, 0), new Vector3(3, -0.4f));
		Run(0.1f);
		Assert.Equal("0", b.tblin.text);
		Assert.True(b.btnnext.activeSelf);
		Assert.False(b.PanelLoseGameObject.activeSelf);
		b.btn();
		Run(0.1f);
		Assert.Equal("stolblin", Scene);
	}

	/// <summary>
	/// x=-12 takes the pancake out of view. The lose panel shows its text, and btn then reloads
	/// blinsl rather than loading stolblin.
	/// </summary>
	[Fact]
	public void A_pancake_out_of_view_loses_and_the_button_reloads_blinsl()
	{
		countblin.count = 2;
		blinsl b = null;
		Player.Register("blinsl", () => b = BuildBlinsl());
		Player.Load("blinsl");
		Run(0.1f);
		Drag(new Vector3(-4, 0), new Vector3(-12, 0));
		Run(0.1f);
		Assert.True(b.PanelLoseGameObject.activeSelf);
		Assert.Equal("You lose!", b.LosserText.text);
		b.btn();
		Run(0.1f);
		Assert.Equal(2, Count("scene: blinsl"));
	}

	[Fact]
	public void A_pancake_on_the_table_loses()
	{
		countblin.count = 2;
		blinsl b = null;
		Player.Register("blinsl", () => b = BuildBlinsl());
		Player.Load("blinsl");
		Run(0.1f);
		// y=-4.3 lies inside the table's box, which spans -4.75 to -4.25.
		Drag(new Vector3(-4, 0), new Vector3(0, -4.3f));
		Run(0.1f);
		Assert.True(b.PanelLoseGameObject.activeSelf);
	}

	/// <summary>
	/// Fillings run along y=-3.5 and syrups along y=3.5, spaced 3 from x=-7.5 (so -7.5, -4.5, …
	/// 7.5). The syrups, pancake, next pancake, arrow and topping group start inactive. The
	/// DontDestroy dish holds блин1 and блин22, and Drawline's blin2 field gets блин2.
	/// </summary>
	static stolblin BuildStolblin()
	{
		MainCamera();
		var s = Add<stolblin>("stolblin");
		s.skovoroda = Obj("сковорода", -6, 3, "Untagged", typeof(Animator), typeof(BoxCollider)).GetComponent<Animator>();
		s.blindobavka = Anim("добавка"); s.camerasize = Anim("camera size"); s.eat = Anim("eat"); s.ruka = Anim("рука");
		s.blin = Obj("блин", 0, 0, "Untagged", typeof(BoxCollider));
		s.blin.SetActive(false);
		string[] fillings = { "тарелка с клубникой", "тарелка с колбасой", "тарелка с малиной", "тарелка с яблоками", "тарелка с бананом", "тарелка с творогом" };
		s.ingridient = fillings.Select((name, i) => Obj(name, -7.5f + 3 * i, -3.5f, "Untagged", typeof(BoxCollider))).ToArray();
		string[] syrups = { "сгущеное молоко", "кленовый сироп", "мед", "ваниль", "ягодный сироп", "шоколадный сироп" };
		s.sirop = syrups.Select((name, i) => Obj(name, -7.5f + 3 * i, 3.5f, "Untagged", typeof(BoxCollider))).ToArray();
		foreach (var syrup in s.sirop) syrup.SetActive(false);
		s.blinnext = Obj("блин next");
		var dish = Obj("блюдо", 0, 0, "DontDestroy");
		var pancake = Obj("блин2", 0, 0, "Untagged", typeof(BoxCollider));
		pancake.transform.parent = s.blinnext.transform;
		Obj("блин1", 0, 0, "Untagged", typeof(SpriteRenderer)).transform.parent = dish.transform;
		Obj("блин22").transform.parent = dish.transform;
		Obj("New Sprite");
		s.blinnext.SetActive(false);
		s.arrow = Obj("arrow", 0, 0, "Untagged", typeof(UnityEngine.UI.Image));
		s.arrow.SetActive(false);
		s.ing = Obj("ингредиенты");
		// Three draggable toppings at x=5, 6 and 7, y=-2, all children of ing.
		for (int i = 0; i < 3; i++)
			Obj("топпинг", 5 + i, -2, "Untagged", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragAndDropIngridient)).transform.parent = s.ing.transform;
		s.ing.SetActive(false);
		Add<GetColor>("GetColor");
		var draw = Add<Drawline>("Drawline");
		draw.blin2 = pancake;
		return s;
	}

	/// <summary>
	/// The pan tap shows the pancake and a filling logs hp-20. Tapping the pancake then shows all
	/// six syrups, and the syrup sweep draws an orange line. Once three toppings land under блин22,
	/// the arrow appears and Eating loads with the dish kept.
	/// </summary>
	[Fact]
	public void Serving_fills_syrups_draws_tops_and_loads_eating_with_the_pancake()
	{
		EatingController.blin = false;
		stolblin s = null;
		Player.Register("stolblin", () => s = BuildStolblin());
		Player.Load("stolblin");
		Run(0.1f);
		Tap(GameObject.Find("сковорода"));
		Run(3.1f);
		Assert.True(s.blin.activeSelf);
		Tap(GameObject.Find("тарелка с малиной"));
		Run(3);
		Assert.True(Logged("sound: hp-20"));
		Tap(s.blin);
		Run(0.7f);
		Assert.All(s.sirop, syrup => Assert.True(syrup.activeSelf));
		Tap(GameObject.Find("кленовый сироп"));
		Vector3 c = Vector3.zero;
		// The sweep passes four points 0.3 units around the centre, which must yield more than ten
		// line positions.
		Sweep(0.2f, c, c + new Vector3(0.3f, 0), c + new Vector3(0, 0.3f), c + new Vector3(-0.3f, 0), c + new Vector3(0, -0.3f));
		var line = GameObject.Find("Drawline").GetComponent<LineRenderer>();
		Assert.True(Drawline.ar);
		Assert.True(line.positions.Length > 10);
		// Maple syrup gives the line a start colour of (255, 140, 0, 255).
		Assert.Equal(new Color32(255, 140, 0, 255).ToString(), ((Color32)line.startColor).ToString());
		s.nextbutton();
		Run(0.1f);
		Assert.True(s.ing.activeSelf);
		Assert.False(s.arrow.activeSelf);
		Drag(new Vector3(5, -2), new Vector3(0.2f, 0));
		Drag(new Vector3(6, -2), new Vector3(-0.2f, 0));
		Drag(new Vector3(7, -2), new Vector3(0, 0.2f));
		Run(0.1f);
		Assert.Equal(3, GameObject.Find("блин22").transform.childCount);
		Assert.True(s.arrow.activeSelf);
		s.nextbutton();
		Run(1);
		Assert.Equal("Eating", Scene);
		Assert.True(EatingController.blin);
		Assert.NotNull(GameObject.FindWithTag("DontDestroy"));
		// Reset so later tests start with EatingController.blin false.
		EatingController.blin = false;
	}
}
