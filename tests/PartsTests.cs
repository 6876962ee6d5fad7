/*
 * Checks smaller pieces outside the pancake flow: game texts per device language, the banner plate
 * controller, BatchGenerator, a response-curve path example and a moving target demo. Each test
 * sets the Application or Screen statics it reads before acting on them.
 */
using System.Linq;
using Assets.All_Scripts;
using Gamelogic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartsTests : Host
{
	/// <summary>
	/// German has no translation here and gets the English strings; French, Spanish and Portuguese
	/// share the Italian lose text.
	/// </summary>
	[Theory]
	[InlineData(SystemLanguage.English, "Pause", "You lose!", "Do you want to quit ?")]
	[InlineData(SystemLanguage.Russian, "Пауза", "Вы проиграли!", "Вы хотите выйти ?")]
	[InlineData(SystemLanguage.Polish, "Pauza", "Tracisz!", "Chcesz wyjść ?")]
	[InlineData(SystemLanguage.Italian, "Pausa", "Si perde!", "Vuoi uscire ?")]
	[InlineData(SystemLanguage.French, "Pause", "Si perde!", "Voulez-vous quitter ?")]
	[InlineData(SystemLanguage.Spanish, "Pausa", "Si perde!", "Quieres renunciar ?")]
	[InlineData(SystemLanguage.Portuguese, "Pausa", "Si perde!", "Você quer sair ?")]
	[InlineData(SystemLanguage.German, "Pause", "You lose!", "Do you want to quit ?")]
	public void Game_texts_follow_the_device_language_and_fall_back_to_English(SystemLanguage language, string pause, string lose, string quit)
	{
		Application.systemLanguage = language;
		Assert.Equal(pause, Text_Language_local.Inst.Get_Text_StatGame(true));
		Assert.Equal(lose, Text_Language_local.Inst.Get_Text_StatGame(false));
		Assert.Equal(quit, Text_Language_local.Inst.Get_Text_Exit_Game());
	}

	/// <summary>
	/// With Russian set, the menu's gm-1 sound must not be logged by 1.2 s but must be by 1.6 s.
	/// </summary>
	[Fact]
	public void The_languages_own_recording_wins_over_the_shared_one()
	{
		Application.systemLanguage = SystemLanguage.Russian;
		Player.Register("menu", () => SplashAndMenuTests.BuildMenu());
		Player.Load("menu");
		Run(1.2f);
		Assert.False(Logged("sound: gm-1"));
		Run(0.4f);
		Assert.True(Logged("sound: gm-1"));
	}

	[Fact]
	public void Banner_plate_shows_hides_and_scales_to_the_banner_on_the_display()
	{
		Screen.width = 720;
		Screen.height = 1280;
		Screen.dpi = 320;
		Plashka_Controller plate = null;
		Player.Register("menu", () =>
		{
			MainCamera();
			plate = Add<Plashka_Controller>("plashka");
			var image = new GameObject("image", typeof(RectTransform), typeof(Image));
			// Plashka is non-public, so reflection stores the Image in it while the scene is being
			// built.
			typeof(Plashka_Controller).GetField("Plashka", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(plate, image.GetComponent<Image>());
		});
		Player.Load("menu");
		Run(0.1f);
		var shown = GameObject.Find("image").GetComponent<Image>();
		Assert.False(shown.enabled);
		Plashka_Controller.Instance.Show_Plashka(true);
		Assert.True(shown.enabled);
		Plashka_Controller.Instance.Show_Plashka(false);
		Assert.False(shown.enabled);
		plate.Get_Size_Banner();
		// The scale is measured at 320 dpi; the later change to 160 dpi must leave the 2.1 scale
		// on both axes untouched.
		Screen.dpi = 160;
		Vector3 scale = GameObject.Find("image").GetComponent<RectTransform>().localScale;
		Assert.Equal(2.1f, scale.x, 3);
		Assert.Equal(2.1f, scale.y, 3);
	}

	[Fact]
	public void Batch_generator_returns_its_template_with_later_changes_showing_through()
	{
		// Next returns the template list itself, so adding c and removing a afterwards shows in
		// the batch, and the non-generic Next returns that same object.
		var generator = new BatchGenerator<string>(new[] { "a", "b" });
		var batch = generator.Next();
		generator.Add("c");
		generator.Remove("a");
		Assert.Equal(new[] { "b", "c" }, batch);
		Assert.Same(batch, ((IGenerator)generator).Next());
	}

	/// <summary>
	/// With nodes (0,0), (1,0) and (1,2), 50 or 51 copies fit a step of 0.02 over 0 to 1. Each
	/// segment takes half the range: index 12 is 0.24, which gives x=0.48 on the first segment;
	/// index 30 is 0.6, a fifth into the second, which gives y=0.4.
	/// </summary>
	[Fact]
	public void Path_lays_a_copy_every_two_hundredths_along_the_curve_through_the_nodes()
	{
		Player.Register("curve", () =>
		{
			var test = Add<Gamelogic.Examples.ResponseCurveTest>("curve");
			test.pathPrefab = Player.Prefab(Obj("path", 0, 0, "path"));
			test.nodes = new[] { Obj("n0", 0, 0), Obj("n1", 1, 0), Obj("n2", 1, 2) }.ToList();
		});
		Player.Load("curve");
		Player.Frame();
		var path = GameObject.FindGameObjectsWithTag("path");
		Assert.InRange(path.Length, 50, 51);
		Assert.True(new Vector3(0, 0) == path[0].transform.position);
		Assert.True(new Vector3(0.48f, 0) == path[12].transform.position);
		Assert.True(new Vector3(1, 0.4f) == path[30].transform.position);
	}

	/// <summary>
	/// The target stays at z=0 until about 3 s, is near 12 by 3.7 s, and is back near 0 by 7.3 s.
	/// </summary>
	[Fact]
	public void Target_waits_three_seconds_moves_twelve_units_forward_then_back()
	{
		Player.Register("demo", () => Add<MoveTargetDemo>("target"));
		Player.Load("demo");
		var target = GameObject.Find("target").transform;
		Run(2.9f);
		Assert.Equal(0, target.position.z, 3);
		Run(0.8f);
		Assert.InRange(target.position.z, 11.6f, 12.4f);
		Run(3.6f);
		Assert.InRange(target.position.z, -0.4f, 0.4f);
	}
}
