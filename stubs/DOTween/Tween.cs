// Stand-in for DOTween's tweens (no DOTween here): Tween, Tweener and Sequence with the settings the code uses; the
// DOTween class runs them in the engine's frame loop.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public delegate T DOGetter<T>();

	public delegate void DOSetter<T>(T pNewValue);

	public enum Ease
	{
		Linear,
		InSine,
		OutSine,
		OutQuad,
		InBack,
		OutElastic
	}

	public enum RotateMode
	{
		Fast
	}

	public abstract class Tween
	{
		internal float duration;
		internal float position;
		internal bool playing = true;
		internal bool started;
		internal bool completed;
		internal Ease ease = Ease.OutQuad;
		internal float amplitude = 1.70158f;
		internal float period;
		internal TweenCallback onComplete;

		public Tween SetEase(Ease ease)
		{
			this.ease = ease;
			return this;
		}

		/// <summary>The amplitude shapes the Elastic eases and is the overshoot of the Back eases.</summary>
		public Tween SetEase(Ease ease, float amplitude, float period)
		{
			this.ease = ease;
			this.amplitude = amplitude;
			this.period = period;
			return this;
		}

		/// <summary>Runs once, when the whole tween has played.</summary>
		public Tween OnComplete(TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		public Tween Pause()
		{
			playing = false;
			return this;
		}

		public Tween Play()
		{
			playing = true;
			return this;
		}

		/// <summary>Stops the tween where it is; its OnComplete never runs.</summary>
		public void Kill()
		{
			completed = true;
		}

		/// <summary>Shows the tween at a time from its start: the first time it starts, at its end it completes.</summary>
		internal void Goto(float time)
		{
			if (completed) return;
			if (!started)
			{
				started = true;
				Startup();
			}
			Render(Math.Min(time, duration));
			if (time < duration) return;
			completed = true;
			onComplete?.Invoke();
		}

		internal virtual void Startup() { }

		internal abstract void Render(float time);
	}

	/// <summary>Tweens one value: reads its start when it starts, then sets the eased value.</summary>
	public sealed class Tweener : Tween
	{
		private readonly Action startup;
		private readonly Action<float> apply;

		internal Tweener(float duration, Action startup, Action<float> apply)
		{
			this.duration = duration;
			this.startup = startup;
			this.apply = apply;
		}

		internal override void Startup() { startup(); }

		internal override void Render(float time) { apply(duration > 0f ? DOTween.Evaluate(this, time / duration) : 1f); }
	}

	/// <summary>Tweens placed on a timeline; each starts when the sequence reaches it, and the length is the latest end.</summary>
	public sealed class Sequence : Tween
	{
		private readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();

		public Sequence Append(Tween t) { return Insert(duration, t); }

		public Sequence Insert(float atPosition, Tween t)
		{
			DOTween.Nest(t);
			items.Add(new KeyValuePair<float, Tween>(atPosition, t));
			duration = Math.Max(duration, atPosition + t.duration);
			return this;
		}

		public Sequence AppendInterval(float interval)
		{
			duration += interval;
			return this;
		}

		internal override void Render(float time)
		{
			foreach (KeyValuePair<float, Tween> item in items)
			{
				if (time >= item.Key) item.Value.Goto(time - item.Key);
			}
		}
	}
}
