/*
 * Checks the arrow hint in four cooking levels. Each case builds its level with an arrow added.
 * The named step object should keep its scale for 4.9 s, pulse by 5.2 s and settle by 6.7 s. A tap
 * on the wrong object should make it pulse again within 0.1 s.
 */
using UnityEngine;
using Xunit;

public class ArrowTests : Host
{
	static System.Action Level(int level) => level == 1 ? () => PancakeTests.BuildLevel1()
		: level == 2 ? () => CakeAndEggTests.BuildLevel2()
		: level == 3 ? (System.Action)(() => CakeAndEggTests.BuildLevel3()) : () => CakeAndEggTests.BuildLevel4();

	[Theory]
	[InlineData(1, "muka", "солонка")]
	[InlineData(2, "молоко", "сода")]
	[InlineData(3, "яйцо", "сахар")]
	[InlineData(4, "масло", "солонка")]
	public void Five_idle_seconds_or_a_wrong_tap_pulse_the_current_steps_object(int level, string element, string wrong)
	{
		SoundsOff();
		Player.Register("level" + level, () =>
		{
			Level(level)();
			var hint = Add<arrow>("arrow");
			hint.arrowanimator = hint.gameObject.AddComponent<Animator>();
		});
		Player.Load("level" + level);
		// 4.9 s is just under the five idle seconds; the next 0.3 s crosses them.
		Run(4.9f);
		Assert.Equal(1, GameObject.Find(element).transform.localScale.x, 3);
		Run(0.3f);
		Assert.True(GameObject.Find(element).transform.localScale.x > 1.02f);
		Run(1.5f);
		Assert.Equal(1, GameObject.Find(element).transform.localScale.x, 3);
		Tap(GameObject.Find(wrong));
		Run(0.1f);
		Assert.True(GameObject.Find(element).transform.localScale.x > 1.02f);
	}
}
