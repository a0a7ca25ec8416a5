/*
 * A tweened action that moves the top and bottom black bars so that a band Height tall stays open
 * around Center. PrepareTween works in the Transitions RectTransform's local space. It sizes each
 * bar and runs both tweens in parallel over Length with Ease. Transitions.BlackBarsMoving stays
 * set while the sequence plays.
 */
using DG.Tweening;
using BELTENIX;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;
using UnityEngine.Serialization;

namespace NodeCanvas.Actions
{
	[Name("Move Black Bars")]
	[Category("BELTENIX - Comics")]
	[Description("Moves the cinematic black bars to focus on a particular position.")]
	public class MoveBlackBars : DOTweenAction
	{
		/// <summary>
		/// Lets values saved under the old field name Target load into Center.
		/// </summary>
		[FormerlySerializedAs("Target")]
		public Transform Center;
		public BBFloat Height = 100f;

		public MoveBlackBars()
		{
			Ease = DG.Tweening.Ease.OutSine;
		}

		protected override string info
		{
			get
			{
				return "Move Black Bars" + ( Center != null ? " - " + Center.name : string.Empty );
			}
		}

		protected override Tween PrepareTween()
		{
			Audio.PostEvent("Comic_Sequence_Start");

			var screenRect = BeltenixGame.Instance.Transitions.GetComponent<RectTransform>();
			// This is the height of a 16:9 area at full screen width; a width of 1600 gives 900.
			var cinematicHeight = screenRect.rect.width * 9f / 16f;
			var barTop = BeltenixGame.Instance.Transitions.BarTop;
			var barBottom = BeltenixGame.Instance.Transitions.BarBottom;

			Vector3 center;
			if (Center == null)
			{
				Debug.LogError("Black bars center is null.");
				// Without a Center, the bars close around the middle of the screen rect.
				center = screenRect.rect.center;
			}
			else
			{
				center = Center.PositionInSpace(screenRect);
			}

			// Neither bar may shrink below the letterbox that frames a 16:9 area. A 1600×1000
			// screen gives (1000 − 900) / 2 = 50, and a screen shorter than 900 gives 0.
			var minBarSize = Mathf.Max(0f, (screenRect.rect.height - cinematicHeight) / 2f);
			var barTopPosition = (Vector2)screenRect.InverseTransformPoint(barTop.position);
			var barBottomPosition = (Vector2)screenRect.InverseTransformPoint(barBottom.position);
			// Each bar reaches to Height/2 from the center. With the bar top at y 500, center y
			// 100 and Height 100, topSize is 500 − 100 − 50 = 350, unless the letterbox minimum is
			// larger.
			var topSize = Mathf.Max(barTopPosition.y - center.y - Height / 2f, minBarSize);
			var bottomSize = Mathf.Max(center.y - barBottomPosition.y - Height / 2f, minBarSize);

			BeltenixGame.Instance.Transitions.BlackBarsMoving = true;

			var sequence = DOTween.Sequence();
			// Both tweens are inserted at time 0, so the bars move together; the top bar's
			// lower-edge offset goes to -topSize and the bottom bar's upper-edge offset goes to
			// bottomSize.
			sequence.Insert(0f, DOTween.To(() => barTop.offsetMin, (Vector2 v) => barTop.offsetMin = v, new Vector2(0f, -topSize), Length).SetEase(Ease));
			sequence.Insert(0f, DOTween.To(() => barBottom.offsetMax, (Vector2 v) => barBottom.offsetMax = v, new Vector2(0f, bottomSize), Length).SetEase(Ease));
			sequence.OnComplete(() => BeltenixGame.Instance.Transitions.BlackBarsMoving = false);
			return sequence;
		}
	}
}
