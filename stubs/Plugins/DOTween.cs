// Stand-in of the DOTween plug-in (DG.Tweening): linear tweens advanced on the engine's frame clock.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>Every tween runs linear; Linear is the only ease the game names.</summary>
	public enum Ease { Linear }

	public delegate void TweenCallback();

	public class Tween
	{
		internal UnityEngine.Object target;
		internal float duration, elapsed;
		/// <summary>Sets the target to progress 0..1 between the start value taken at creation and the end value.</summary>
		internal Action<float> apply;
		internal TweenCallback onComplete;
		/// <summary>True from creation until the tween completes or is killed (a finished tween is dead, as with DOTween's auto-kill).</summary>
		internal bool playing;
	}

	public class Tweener : Tween
	{
	}

	/// <summary>Hidden "[DOTween]" object whose Update advances every live tween by Time.deltaTime.</summary>
	internal class TweenRunner : MonoBehaviour
	{
		static TweenRunner runner;
		static readonly List<Tween> live = new List<Tween>();

		internal static Tweener Play(UnityEngine.Object target, float duration, Action<float> apply)
		{
			if (runner == null)
			{
				// Gone after EngineHost.Reset: the tweens it held belong to destroyed objects.
				live.Clear();
				GameObject go = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<TweenRunner>();
			}
			Tweener t = new Tweener { target = target, duration = duration, apply = apply, playing = true };
			live.Add(t);
			return t;
		}

		void Update()
		{
			foreach (Tween t in live.ToArray())
			{
				if (!t.playing)
					continue;
				if (t.target == null)
				{
					// The target was destroyed: stop quietly.
					t.playing = false;
					continue;
				}
				t.elapsed += Time.deltaTime;
				float k = t.duration > 0 ? Math.Min(1f, t.elapsed / t.duration) : 1f;
				t.apply(k);
				if (k >= 1f)
				{
					t.playing = false;
					if (t.onComplete != null)
						t.onComplete();
				}
			}
			live.RemoveAll(t => !t.playing);
		}
	}

	public static class ShortcutExtensions
	{
		static float Lerp(float a, float b, float k) { return a + (b - a) * k; }

		static Vector3 Lerp(Vector3 a, Vector3 b, float k) { return new Vector3(Lerp(a.x, b.x, k), Lerp(a.y, b.y, k), Lerp(a.z, b.z, k)); }

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
		{
			float from = target.localPosition.x;
			return TweenRunner.Play(target, duration, k => { Vector3 p = target.localPosition; p.x = Lerp(from, endValue, k); target.localPosition = p; });
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
		{
			float from = target.localPosition.y;
			return TweenRunner.Play(target, duration, k => { Vector3 p = target.localPosition; p.y = Lerp(from, endValue, k); target.localPosition = p; });
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = target.localPosition;
			return TweenRunner.Play(target, duration, k => target.localPosition = Lerp(from, endValue, k));
		}

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = target.position;
			return TweenRunner.Play(target, duration, k => target.position = Lerp(from, endValue, k));
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration)
		{
			float from = target.position.y;
			return TweenRunner.Play(target, duration, k => { Vector3 p = target.position; p.y = Lerp(from, endValue, k); target.position = p; });
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = target.localScale;
			return TweenRunner.Play(target, duration, k => target.localScale = Lerp(from, endValue, k));
		}

		public static Tweener DOScaleX(this Transform target, float endValue, float duration)
		{
			float from = target.localScale.x;
			return TweenRunner.Play(target, duration, k => { Vector3 s = target.localScale; s.x = Lerp(from, endValue, k); target.localScale = s; });
		}

		public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
		{
			Color from = target.color;
			return TweenRunner.Play(target, duration, k => target.color = new Color(Lerp(from.r, endValue.r, k), Lerp(from.g, endValue.g, k), Lerp(from.b, endValue.b, k), Lerp(from.a, endValue.a, k)));
		}
	}

	public static class TweenSettingsExtensions
	{
		/// <summary>Sets the callback fired once when the tween reaches its end (not when killed).</summary>
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}

		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			return t;
		}
	}

	public static class TweenExtensions
	{
		/// <summary>Stops the tween; OnComplete fires only when complete is true (the target jumps to the end first).</summary>
		public static void Kill(this Tween t, bool complete = false)
		{
			if (!t.playing)
				return;
			t.playing = false;
			if (complete && t.target != null)
			{
				t.apply(1f);
				if (t.onComplete != null)
					t.onComplete();
			}
		}

		public static bool IsPlaying(this Tween t)
		{
			return t.playing;
		}

		/// <summary>Replays a live tween from its start values; a finished or killed tween stays dead.</summary>
		public static void Restart(this Tween t)
		{
			if (!t.playing || t.target == null)
				return;
			t.elapsed = 0;
			t.apply(0f);
		}
	}
}
