// Small working replacement for the DG.Tweening (DOTween) library, written from what the scripts
// call: tweens interpolate linearly over the frames the player loop runs, with delays, loops
// (Restart, Yoyo) and completion callbacks; DOVirtual.DelayedCall calls back after its delay.
// A tween whose target object is destroyed, or whose callback throws, is killed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T value);
	public enum LoopType { Restart, Yoyo }
	public enum RotateMode { Fast }

	public class Tween
	{
		internal UnityEngine.Object target;
		internal float duration, delay, elapsed;
		internal int loops = 1, completedLoops;
		internal LoopType loopType;
		internal bool started, killed;
		internal Action begin;
		internal Action<float> apply;
		internal TweenCallback onLoop, onComplete;

		public Tween SetLoops(int loops, LoopType loopType = LoopType.Restart) { this.loops = loops; this.loopType = loopType; return this; }
		public Tween SetDelay(float delay) { this.delay = delay; return this; }
		public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

		internal void Update(float dt)
		{
			if (target is object && !target) { killed = true; return; }
			elapsed += dt;
			if (elapsed < delay) return;
			if (!started) { started = true; begin?.Invoke(); }
			// Progress runs linearly here, with no easing; DOTween itself eases tweens with
			// OutQuad unless told otherwise.
			float t = duration <= 0 ? 1 : (elapsed - delay - completedLoops * duration) / duration;
			bool back = loopType == LoopType.Yoyo && completedLoops % 2 == 1;
			if (t < 1) { apply?.Invoke(back ? 1 - t : t); return; }
			apply?.Invoke(back ? 0 : 1);
			onLoop?.Invoke();
			completedLoops++;
			if (loops >= 0 && completedLoops >= loops) { killed = true; onComplete?.Invoke(); }
			else if (loopType == LoopType.Restart) apply?.Invoke(0);
		}
	}

	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();

		public static Tween To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) =>
			Value(null, () => getter(), c => setter(c), endValue, duration, Color.Lerp);

		internal static Tween Value<T>(UnityEngine.Object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
		{
			T from = default;
			var tween = new Tween { target = target, duration = duration, begin = () => from = get(), apply = k => set(lerp(from, end, k)) };
			if (duration <= 0) { tween.started = true; tween.begin(); tween.apply(1); }
			return Add(tween);
		}

		internal static Tween Add(Tween tween) { tweens.Add(tween); return tween; }

		internal static void Step(float dt)
		{
			foreach (var tween in tweens.ToList())
			{
				try { tween.Update(dt); }
				catch (Exception e) { tween.killed = true; Player.LogException(e); }
				if (tween.killed) tweens.Remove(tween);
			}
		}

		internal static void KillAll() => tweens.Clear();
	}

	/// <summary>
	/// DelayedCall ignores its ignoreTimeScale argument here, while in DOTween that argument makes
	/// the wait run on unscaled time.
	/// </summary>
	public static class DOVirtual
	{
		/// <summary>Calls back once the delay has passed; SetLoops repeats the wait and the call.</summary>
		public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true) =>
			DOTween.Add(new Tween { duration = delay, onLoop = callback });
	}

	public static class ShortcutExtensions
	{
		static float Lerp(float a, float b, float k) => a + (b - a) * k;

		public static Tween DOScale(this Transform t, Vector3 endValue, float duration) =>
			DOTween.Value(t, () => t.localScale, v => t.localScale = v, endValue, duration, Vector3.Lerp);
		public static Tween DOScale(this Transform t, float endValue, float duration) => t.DOScale(new Vector3(endValue, endValue, endValue), duration);
		/// <summary>
		/// Snapping is ignored here and in the other move methods below, while DOTween rounds the
		/// moved values to whole numbers when it is set.
		/// </summary>
		public static Tween DOMoveX(this Transform t, float endValue, float duration, bool snapping = false) =>
			DOTween.Value(t, () => t.position.x, x => t.position = new Vector3(x, t.position.y, t.position.z), endValue, duration, Lerp);
		public static Tween DOMoveY(this Transform t, float endValue, float duration, bool snapping = false) =>
			DOTween.Value(t, () => t.position.y, y => t.position = new Vector3(t.position.x, y, t.position.z), endValue, duration, Lerp);
		public static Tween DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
			DOTween.Value(t, () => t.localPosition, v => t.localPosition = v, endValue, duration, Vector3.Lerp);
		public static Tween DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) =>
			DOTween.Value(t, () => t.localPosition.x, x => t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z), endValue, duration, Lerp);
		/// <summary>
		/// Each Euler angle is interpolated on its own, so going from 350 to 10 degrees turns back
		/// through 180; DOTween's RotateMode.Fast takes the shortest way.
		/// </summary>
		public static Tween DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
			DOTween.Value(t, () => t.localRotation.eulerAngles, v => t.localRotation = Quaternion.Euler(v), endValue, duration, Vector3.Lerp);
		public static Tween DOColor(this SpriteRenderer r, Color endValue, float duration) =>
			DOTween.Value(r, () => r.color, c => r.color = c, endValue, duration, Color.Lerp);
		public static Tween DOOrthoSize(this Camera c, float endValue, float duration) =>
			DOTween.Value(c, () => c.orthographicSize, s => c.orthographicSize = s, endValue, duration, Lerp);
	}
}
