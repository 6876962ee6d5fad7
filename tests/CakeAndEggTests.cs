using System.Linq;
using UnityEngine;
using Xunit;

public class CakeAndEggTests : Host
{
	/// <summary>
	/// Fills every object field of the level2 script. The tappable ingredients go in rows two units
	/// apart at y = 2 and y = 4, each with a BoxCollider and its own tag or Untagged.
	/// </summary>
	internal static level2 BuildLevel2()
	{
		MainCamera();
		var l = Add<level2>("level2");
		l.milk = Anim("milk"); l.soda = Anim("soda"); l.muka = Anim("muka anim"); l.kakao = Anim("kakao"); l.saxar = Anim("saxar");
		l.egs = Anim("egs"); l.egs1 = Anim("egs1"); l.camer = Anim("camera"); l.loshka = Anim("loshka"); l.mukaloshka = Anim("mukaloshka");
		l.peppa = Anim("peppa"); l.miskamuka = Anim("miskamuka"); l.miskaegs = Anim("miskaegs"); l.miskaegs1 = Anim("miskaegs1");
		l.saxarmiska = Anim("saxarmiska"); l.sodavmiske = Anim("sodavmiske"); l.limonkapli = Anim("limonkapli"); l.limon = Anim("limon anim");
		l.kakaovmiske = Anim("kakaovmiske"); l.brizg = Anim("brizg");
		l.testo = Obj("testo", 0, 0, "Untagged", typeof(Animator), typeof(SpriteRenderer)).GetComponent<Animator>();
		l.sodaeffect = Add<ParticleSystem>("soda effect"); l.sovok = Add<ParticleSystem>("sovok");
		l.mloshka = Obj("mloshka", 0, 0, "Untagged", typeof(Animator));
		l.loshkaAudio = Source("loshka audio"); l.gubkaAudio = Source("gubka audio");
		l.kapli = Drops();
		l.gubka = Obj("губка", 4, -3, "Untagged", typeof(BoxCollider));
		l.ingvmiske = new[] { Obj("мука в миске") };
		Obj("молоко", -6, 2, "moloko", typeof(BoxCollider));
		Obj("яйцо", -4, 2, "egs", typeof(BoxCollider));
		Obj("яйцо (1)", -2, 2, "egs", typeof(BoxCollider));
		Obj("сода", 0, 2, "Untagged", typeof(BoxCollider));
		Obj("лимон", 2, 2, "Untagged", typeof(BoxCollider));
		Obj("muka", 4, 2, "muka", typeof(BoxCollider));
		Obj("какао", 6, 2, "Untagged", typeof(BoxCollider));
		Obj("сахар", 6, 4, "saxar", typeof(BoxCollider));
		// The bowl is the only DestroyEnd object, and it is also what SplashStirAndWipe finds by
		// name and taps.
		l.DestroyEnd = new[] { Obj("миска", 0, 0, "miska", typeof(BoxCollider)) };
		return l;
	}

	[Fact]
	public void Cupcake_batter_goes_from_milk_to_sponge_and_loads_duhovka()
	{
		Player.Register("level2", () => BuildLevel2());
		Player.Load("level2");
		Run(0.5f);
		Step("молоко", 1.3f);
		Tap(Camera.main.gameObject);
		Run(6.5f);
		Assert.Equal(2, level2.deystvie);
		// Each of the seven steps below moves the counter by one: 2 + 7 = 9.
		Step("яйцо", 2.5f);
		Step("яйцо (1)", 2.5f);
		Step("сода", 3.5f);
		Step("лимон", 3.5f);
		Step("muka", 3.5f);
		Step("какао", 4);
		Step("сахар", 3.5f);
		Assert.Equal(9, level2.deystvie);
		// 3.1 s after the last step, the object placed in the bowl at build time is expected to be
		// gone.
		Run(3.1f);
		Assert.Null(GameObject.Find("мука в миске"));
		SplashStirAndWipe(5.1f);
		Assert.Equal("duhovka", Scene);
	}

	/// <summary>
	/// Puts four cupcakes under one DontDestroy dish at x = -1, 1, 3, 5 on y = 0, and three
	/// toppings under one parent at x = -4, -2, 0 on y = -3, so the drags can aim at them by
	/// position.
	/// </summary>
	static void BuildStolkeks()
	{
		MainCamera();
		var s = Add<stolkeks>("stolkeks");
		s.protven = Anim("протвень"); s.ruka = Anim("рука");
		s.button = Obj("button");
		// The button starts hidden; the test expects it shown once two toppings have landed.
		s.button.SetActive(false);
		var dish = Obj("кексы", 0, 0, "DontDestroy");
		for (int i = 1; i <= 4; i++) Obj("keks" + i, -3 + 2 * i, 0).transform.parent = dish.transform;
		Obj("тарелка", 0, -1, "DontDestroyFull");
		var toppings = Obj("Иггридиенты");
		for (int i = 0; i < 3; i++)
			Obj("топпинг " + i, -4 + 2 * i, -3, "Untagged", typeof(SpriteRenderer), typeof(BoxCollider2D)).transform.parent = toppings.transform;
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Cupcake_toppings_stay_on_a_cupcake_or_go_back_and_the_button_loads_eating(bool sounds)
	{
		// Both cases run the same drags, one with sounds on and one with sounds off.
		if (!sounds) SoundsOff();
		EatingController.keks = false;
		Player.Register("stolkeks", () => BuildStolkeks());
		Player.Load("stolkeks");
		Run(0.1f);
		// A topping let go on the frame after it was picked up stays where it was.
		Player.Pointer(At(new Vector3(-2, -3)), true);
		Player.Frame();
		Player.Pointer(At(new Vector3(-2, -3)), false);
		Player.Frame();
		Assert.Equal(new Vector3(-2, -3), GameObject.Find("топпинг 1").transform.position);
		// Topping 0 ends at (-1.1, 0.1), close to keks1 at (-1, 0). Topping 1 ends at (0, 2), two
		// units from every cupcake. Topping 2 ends right on keks3 at (3, 0).
		Drag(new Vector3(-4, -3), new Vector3(-1.1f, 0.1f));
		Drag(new Vector3(-2, -3), new Vector3(0, 2));
		Drag(new Vector3(0, -3), new Vector3(3, 0));
		Run(0.1f);
		Assert.Equal(1, GameObject.Find("keks1").transform.childCount);
		Assert.Equal(1, GameObject.Find("keks3").transform.childCount);
		// Topping 1, dropped away from all cupcakes, is expected back where it started.
		Assert.Equal(new Vector3(-2, -3), GameObject.Find("топпинг 1").transform.position);
		var button = GameObject.Find("button");
		Assert.True(button.activeSelf);
		// The button's handler is called directly, not tapped.
		GameObject.Find("stolkeks").GetComponent<stolkeks>().butt();
		Run(1);
		Assert.Equal("Eating", Scene);
		Assert.True(EatingController.keks);
		// Both tagged objects are expected to survive the change into Eating.
		Assert.NotNull(GameObject.FindWithTag("DontDestroy"));
		Assert.NotNull(GameObject.FindWithTag("DontDestroyFull"));
		// Cleared so the static flag does not carry into later tests.
		EatingController.keks = false;
	}

	/// <summary>
	/// Unlike level2, the mixer and bowl are tappable animators whose state the test reads, and the
	/// bowl's object alone makes up DestroyEnd.
	/// </summary>
	internal static level3 BuildLevel3()
	{
		MainCamera();
		var l = Add<level3>("level3");
		l.egs = Anim("egs"); l.egs1 = Anim("egs1"); l.saxar = Anim("saxar"); l.muka = Anim("muka anim"); l.bankamuka = Anim("bankamuka");
		l.camer = Anim("camera"); l.testo = Anim("testo"); l.saxvmiske = Anim("saxvmiske"); l.mukavmiske = Anim("mukavmiske"); l.peppa = Anim("peppa");
		l.sitom = Anim("sitom"); l.brizg = Anim("brizg");
		l.lmiska = Obj("lmiska", 0, 0, "Untagged", typeof(Animator), typeof(SpriteRenderer)).GetComponent<Animator>();
		l.egsvmiske = Obj("egsvmiske", 0, 0, "Untagged", typeof(Animator), typeof(SpriteRenderer)).GetComponent<Animator>();
		l.egsvmiske1 = Obj("egsvmiske1", 0, 0, "Untagged", typeof(Animator), typeof(SpriteRenderer)).GetComponent<Animator>();
		l.mikser = Obj("миксер", 2, 2, "Untagged", typeof(Animator), typeof(BoxCollider)).GetComponent<Animator>();
		l.miska = Obj("миска", 0, 0, "Untagged", typeof(Animator), typeof(BoxCollider)).GetComponent<Animator>();
		l.sito = Obj("sito", 0, 0, "Untagged", typeof(SpriteRenderer));
		l.tes = Obj("tes", 0, 0, "Untagged", typeof(SpriteRenderer));
		l.mukasip = Add<ParticleSystem>("mukasip");
		l.sitomuka = Obj("sitomuka").transform;
		l.sieveAudio = Source("sieve"); l.loshkaAudio = Source("loshka"); l.gubkaAudio = Source("gubka audio");
		l.kapli = Drops();
		l.gubka = Obj("губка", 4, -3, "Untagged", typeof(BoxCollider));
		Obj("яйцо", -4, 2, "egs", typeof(BoxCollider));
		Obj("яйцо (1)", -2, 2, "egs", typeof(BoxCollider));
		Obj("сахар", 0, 2, "saxar", typeof(BoxCollider));
		Obj("muka", 4, 2, "muka", typeof(BoxCollider));
		l.DestroyEnd = new[] { l.miska.gameObject };
		return l;
	}

	[Fact]
	public void Cake_batter_whips_sifts_stirs_and_loads_duhovkatort()
	{
		level3 l = null;
		Player.Register("level3", () => l = BuildLevel3());
		Player.Load("level3");
		Run(0.5f);
		Step("яйцо", 2.5f);
		Step("яйцо (1)", 2.5f);
		Step("сахар", 3.5f);
		Step("миксер", 4.5f);
		Assert.Equal("pema", l.miska.State);
		Run(3.6f);
		Assert.Equal(6, level3.deystvie);
		Step("muka", 5.5f);
		Assert.Equal(7, level3.deystvie);
		// Stir sends 306 frames, 5.1 × 60, alternating 0.3 units either side of (0, 2).
		Stir(new Vector3(0, 2, 0), 5.1f);
		Assert.Equal(Vector3.zero, l.sitomuka.localScale);
		Run(2.5f);
		Assert.Equal(9, level3.deystvie);
		SplashStirAndWipe(5.1f);
		Assert.Equal("duhovkatort", Scene);
	}

	[Fact]
	public void Cream_is_drawn_only_after_verh_and_only_within_the_cake()
	{
		drawtort d = null;
		Player.Register("duhovkatort", () =>
		{
			MainCamera();
			d = Add<drawtort>("drawtort");
			// The cake sits at (1, 1). Only verh has a collider, and it is scaled to 0.3.
			d.tort = Obj("торт", 1, 1);
			Obj("verh", 1, 1, "Untagged", typeof(BoxCollider)).transform.localScale = new Vector3(0.3f, 0.3f, 1);
		});
		Player.Load("duhovkatort");
		Vector3 c = new Vector3(1, 1);
		// This stroke starts 0.4 units left of verh's centre, off its scaled box, so no point is
		// expected.
		Sweep(0, c + new Vector3(-0.4f, 0), c + new Vector3(0.4f, 0));
		Assert.Empty(d.pointsList);
		// Starting on verh, the stroke reaches up to 1.5 units to the right. Every kept point is
		// still expected to stay within 0.7 of the centre.
		Sweep(0.1f, c, c + new Vector3(0.5f, 0), c + new Vector3(0, 0.5f), c + new Vector3(1.5f, 0), c + new Vector3(0.2f, 0.1f));
		var line = d.GetComponent<LineRenderer>();
		// 30 frames per segment over four segments give up to 120 pointer positions; more than 20
		// must be kept.
		Assert.True(line.positions.Length > 20);
		Assert.Equal(d.pointsList.Count, line.positions.Length);
		Assert.All(d.pointsList, p => Assert.True(Vector3.Distance(p, c) < 0.7f));
		Assert.Equal(Color.white.ToString(), line.startColor.ToString());
		// A new press on "verh" starts a new stroke: the line holds only its points.
		Sweep(0, c, c + new Vector3(0, -0.5f));
		// Equal lists show the earlier stroke's points were dropped.
		Assert.Equal(d.pointsList, line.positions);
		Assert.All(line.positions, p => Assert.True(System.Math.Abs(p.x - c.x) < 0.01f && p.y <= c.y + 0.01f));
	}

	/// <summary>
	/// Each ingredient carries its own Animator and BoxCollider, so the tapped object and the
	/// animator the script drives are one object. The plated egg starts inactive.
	/// </summary>
	internal static level4 BuildLevel4()
	{
		MainCamera();
		var l = Add<level4>("level4");
		l.PeppAnimator = Anim("peppa"); l.OilkapliAnimator = Anim("oilkapli"); l.EgsVnutriAnimator = Anim("egs vnutri");
		l.OilAnimator = Obj("масло", -4, 2, "Untagged", typeof(Animator), typeof(BoxCollider)).GetComponent<Animator>();
		l.EgsAnimator = Obj("яйцо", -2, 2, "egs", typeof(Animator), typeof(BoxCollider)).GetComponent<Animator>();
		l.SolAnimator = Obj("солонка", 0, 2, "Untagged", typeof(Animator), typeof(BoxCollider)).GetComponent<Animator>();
		l.ScovorodaAnimator = Obj("сковорода", 0, -1, "Untagged", typeof(Animator), typeof(BoxCollider)).GetComponent<Animator>();
		l.egs1 = Obj("белок", 0, -1, "Untagged", typeof(SpriteRenderer));
		l.egs2 = Obj("яичница на тарелке");
		l.egs2.SetActive(false);
		return l;
	}

	[Fact]
	public void Egg_fries_with_oil_and_salt_fades_in_and_goes_to_the_plate_then_egsstol_loads()
	{
		level4 l = null;
		Player.Register("level4", () => l = BuildLevel4());
		Player.Load("level4");
		Run(0.5f);
		Step("масло", 3.5f);
		Step("яйцо", 4.5f);
		Step("солонка", 1.5f);
		Assert.Equal(4, level4.deystvie);
		Run(2);
		// The colour is read as Color32, so alpha is a byte. A value between 60 and 200 two
		// seconds later means the white is partway through its fade-in.
		byte alpha = ((Color32)l.egs1.GetComponent<SpriteRenderer>().color).a;
		Assert.InRange(alpha, 60, 200);
		Run(3.5f);
		Assert.Equal(5, level4.deystvie);
		Step("сковорода", 2);
		Assert.True(l.egs2.activeSelf);
		Run(2.2f);
		Assert.Equal("egsstol", Scene);
	}

	/// <summary>
	/// The squeeze target sits on the ketchup bottle at (4, 2). The egg is a DontDestroy object
	/// whose collider is scaled by 3, large enough to hold the sweep below.
	/// </summary>
	static stolegs BuildStolegs()
	{
		MainCamera();
		var s = Add<stolegs>("stolegs");
		s.ket = Obj("кетчуп", 4, 2);
		s.ketc = Obj("л", 4, 2, "Untagged", typeof(Animator), typeof(BoxCollider)).GetComponent<Animator>();
		s.stol = Anim("стол");
		// The drop object is handed over through Player.Prefab; its ketch tag is how the test
		// later finds every drop.
		s.objket = Player.Prefab(Obj("капля кетчупа", 0, 0, "ketch", typeof(SpriteRenderer)));
		s.btn = Obj("button");
		Obj("яйцо 1", 0, 0, "DontDestroy", typeof(BoxCollider)).transform.localScale = new Vector3(3, 3, 1);
		return s;
	}

	[Fact]
	public void Ketchup_squeezed_over_the_egg_stays_on_it_and_eating_loads_with_the_egg()
	{
		EatingController.egs = false;
		Player.Register("egsstol", () => BuildStolegs());
		Player.Load("egsstol");
		Run(0.1f);
		Tap(GameObject.Find("л"));
		// All three sweep points lie within half a unit of the egg's centre. Over 50 drops are
		// expected, each parented to the egg.
		Sweep(0.5f, new Vector3(0.5f, 0), new Vector3(-0.5f, 0.5f), new Vector3(0, -0.5f));
		var egg = GameObject.Find("яйцо 1");
		Assert.True(egg.transform.childCount > 50);
		Assert.All(GameObject.FindGameObjectsWithTag("ketch"), k => Assert.Equal(egg.transform, k.transform.parent));
		Assert.True(Logged("sound: ketchup"));
		Assert.True(Logged("sound: hp-71"));
		// 1.6 s after the sweep, Eating is expected to load, with the egg still present.
		Run(1.6f);
		Assert.Equal("Eating", Scene);
		Assert.True(EatingController.egs);
		Assert.True(GameObject.Find("яйцо 1") != null);
		EatingController.egs = false;
	}
}
