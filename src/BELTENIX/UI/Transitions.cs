#pragma warning disable 1591
namespace BELTENIX.UI
{
	using System;
	using DG.Tweening;
	using UnityEngine;
	using UnityEngine.UI;

	/// <summary>
	/// The full-screen transition canvas: a colour fade over the screen and the cinematic black
	/// bars.
	/// </summary>
	public class Transitions : MonoBehaviour
	{
		public Image Fade;
		public RectTransform BarTop;
		public RectTransform BarBottom;

		public bool BlackBarsMoving { get; set; }

		/// <summary>
		/// Fades the screen to the colour (black by default).
		/// </summary>
		public Tween FadeToColor(float duration, Color? color = null)
		{
			return FadeAlpha(color, 0f, 1f, duration);
		}

		/// <summary>
		/// Fades the screen from the colour to clear; fromSolid false starts from the fade's current
		/// opacity instead of a solid colour.
		/// </summary>
		public Tween FadeFromColor(float duration, Color? color = null, bool fromSolid = true)
		{
			return FadeAlpha(color, fromSolid ? 1f : Fade.color.a, 0f, duration);
		}

		/// <summary>
		/// Moves both bars to cover size pixels each (0 hides them), then calls onDone.
		/// </summary>
		public void MoveBlackBars(float size, float duration, Action onDone = null)
		{
			BlackBarsMoving = true;
			Sequence sequence = DOTween.Sequence();
			sequence.Insert(0f, DOTween.To(() => BarTop.offsetMin, (Vector2 v) => BarTop.offsetMin = v, new Vector2(0f, -size), duration));
			sequence.Insert(0f, DOTween.To(() => BarBottom.offsetMax, (Vector2 v) => BarBottom.offsetMax = v, new Vector2(0f, size), duration));
			sequence.OnComplete(() =>
			{
				BlackBarsMoving = false;
				if (onDone != null)
				{
					onDone();
				}
			});
		}

		private Tween FadeAlpha(Color? color, float from, float to, float duration)
		{
			Color start = color ?? Color.black;
			start.a = from;
			Fade.color = start;
			return DOTween.To(() => Fade.color.a, (float a) =>
			{
				Color c = Fade.color;
				c.a = a;
				Fade.color = c;
			}, to, duration);
		}
	}
}
#pragma warning restore 1591
