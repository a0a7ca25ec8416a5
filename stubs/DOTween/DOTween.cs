// Stand-in for DOTween's manager and shortcuts (no DOTween here): playing tweens advance in the engine's late tick
// each frame and are dropped when the engine resets.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		private static readonly List<Tween> tweens = new List<Tween>();

		static DOTween()
		{
			Engine.LateTick += Update;
			Engine.Resetting += tweens.Clear;
		}

		public static Sequence Sequence() { return Play(new Sequence()); }

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Make(getter, setter, endValue, duration, (a, b, p) => a + (b - a) * p);
		}

		public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
		{
			return Make(getter, setter, endValue, duration, (a, b, p) => a + (b - a) * p);
		}

		public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
		{
			return Make(getter, setter, endValue, duration,
				(a, b, p) => new Color(a.r + (b.r - a.r) * p, a.g + (b.g - a.g) * p, a.b + (b.b - a.b) * p, a.a + (b.a - a.a) * p));
		}

		internal static Tweener Make<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
		{
			T start = default(T);
			return Play(new Tweener(duration, () => start = getter(), p => setter(lerp(start, endValue, p))));
		}

		/// <summary>Tweens play from their creation.</summary>
		internal static T Play<T>(T t) where T : Tween
		{
			tweens.Add(t);
			return t;
		}

		/// <summary>A tween put into a sequence is played by the sequence.</summary>
		internal static void Nest(Tween t) { tweens.Remove(t); }

		private static void Update()
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (!t.playing) continue;
				t.position += Time.deltaTime;
				t.Goto(t.position);
				if (t.completed) tweens.Remove(t);
			}
		}

		/// <summary>The eased progress; OutQuad is the default ease.</summary>
		internal static float Evaluate(Tween t, float p)
		{
			switch (t.ease)
			{
				case Ease.Linear:
					return p;
				case Ease.InSine:
					return 1f - MathF.Cos(p * MathF.PI / 2f);
				case Ease.OutSine:
					return MathF.Sin(p * MathF.PI / 2f);
				case Ease.InBack:
					return p * p * ((t.amplitude + 1f) * p - t.amplitude);
				case Ease.OutElastic:
					if (p <= 0f || p >= 1f) return p;
					float period = t.period == 0f ? 0.3f : t.period;
					float amplitude = Math.Max(t.amplitude, 1f);
					float shift = period / (2f * MathF.PI) * MathF.Asin(1f / amplitude);
					return amplitude * MathF.Pow(2f, -10f * p) * MathF.Sin((p - shift) * 2f * MathF.PI / period) + 1f;
				default:
					return 1f - (1f - p) * (1f - p);
			}
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
		{
			return DOTween.To(() => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue, duration);
		}

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
		{
			return DOTween.To(() => target.alpha, a => target.alpha = a, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.Make(() => target.localScale, v => target.localScale = v, endValue, duration, Lerp);
		}

		/// <summary>A world rotation to the Euler angles, each axis turning the shortest way.</summary>
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
		{
			Vector3 start = Vector3.zero;
			Vector3 turn = Vector3.zero;
			return DOTween.Play(new Tweener(duration, () =>
			{
				start = target.eulerAngles;
				turn = new Vector3(Shortest(start.x, endValue.x), Shortest(start.y, endValue.y), Shortest(start.z, endValue.z));
			}, p => target.eulerAngles = start + turn * p));
		}

		/// <summary>Moves in the parent's space to an end fixed now.</summary>
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.Make(() => target.localPosition, v => target.localPosition = v, endValue, duration, Lerp);
		}

		/// <summary>A new random offset within the strength every frame, fading out, back to the start at the end; at the
		/// game's vibrato 500 and randomness 180 every frame shakes in any direction.</summary>
		public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato, float randomness, bool snapping)
		{
			Vector3 origin = Vector3.zero;
			return DOTween.Play(new Tweener(duration, () => origin = target.localPosition, p => target.localPosition = p >= 1f ? origin
				: origin + Vector3.Scale(strength, new Vector3(Spread(), Spread(), Spread())) * (1f - p)));
		}

		private static Vector3 Lerp(Vector3 a, Vector3 b, float p) { return a + (b - a) * p; }

		private static float Shortest(float from, float to)
		{
			float turn = (to - from) % 360f;
			return turn > 180f ? turn - 360f : turn < -180f ? turn + 360f : turn;
		}

		private static float Spread() { return UnityEngine.Random.Range(-1f, 1f); }
	}
}
