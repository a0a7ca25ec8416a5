using DG.Tweening;
using BELTENIX.UI.Comics;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Actions
{
	/// <summary>
	/// Play a pop-fade animation on the given graphic.
	/// Uses BBVariable on Length.
	/// </summary>
	[Category("BELTENIX - Comics/Advanced")]
	[Description("Play a pop-fade animation on the given graphic.")]
	[Name("Pop-Fade")]
	public class PopFade : DOTweenAction
	{

		#region Members

		public CanvasGroup CanvasGroup;

		public float ScaleInitial;
		public float ScaleTarget;

		protected const float ELASTIC_AMPLITUDE = 1.25f;
		protected const float ELASTIC_PERIOD = 0.2f;

		#endregion Members

		#region Properties

		protected virtual float AlphaLength
		{
			get { return Length.value; }
		}

		protected override string info
		{
			get { return string.Format("Pop-Fade to {0}", ScaleTarget) + (CanvasGroup != null ? " - " + CanvasGroup.name : string.Empty); }
		}

		#endregion Properties

		#region Methods

		protected override Tween PrepareTween()
		{
			// Set the initial state of the graphic
			CanvasGroup.gameObject.SetActive(true);
			CanvasGroup.transform.localScale = new Vector3(ScaleInitial, ScaleInitial, ScaleInitial);
			// Alpha starts at the scale value, so the in variant starts invisible at 0 and the out
			// variant starts fully opaque at 1.
			CanvasGroup.alpha = ScaleInitial;

			// Create a pop-fade animation of the given graphic
			Sequence popFadeSequence = DOTween.Sequence();
			// The amplitude and period constants shape the wobble of elastic eases such as the
			// OutElastic of PopFadeIn.
			popFadeSequence.Append(CanvasGroup.transform.DOScale(new Vector3(ScaleTarget, ScaleTarget, ScaleTarget), Length.value).SetEase(this.Ease, ELASTIC_AMPLITUDE, ELASTIC_PERIOD));
			// Inserted at time 0, the fade runs alongside the scale, and alpha also tweens toward
			// ScaleTarget.
			popFadeSequence.Insert(0.0f, DOTween.To(() => this.CanvasGroup.alpha, a => this.CanvasGroup.alpha = a, this.ScaleTarget, this.AlphaLength));

			return popFadeSequence;
		}

		protected override void OnSequenceDone()
		{
			// Destroying wins over hiding; a graphic that is kept is deactivated only when it
			// scaled to 0 or below.
			base.OnSequenceDone();

			// Destroy the graphic if desired
			if (DestroyOnDone)
			{
				Destroy(CanvasGroup.gameObject);
			}
			else if (ScaleTarget <= 0.0f)
			{
				// Disable the graphic from GameObject hierarchy if it's fading out
				CanvasGroup.gameObject.SetActive(false);
			}
		}

		#endregion Methods

	}

	/// <summary>
	/// Play a pop-fade-in animation on the given graphic.
	/// Uses BBVariable on Length.
	/// </summary>
	[Name("Pop-Fade In")]
	[Category("BELTENIX - Comics")]
	[Description("Play a pop-fade-in animation on the given graphic.")]
	public class PopFadeIn : PopFade
	{
		#region Constructors
		public PopFadeIn()
		{
			this.ScaleInitial = 0.0f;
			this.ScaleTarget = 1.0f;

			this.Ease = Ease.OutElastic;
		}
		#endregion Contructors
		#region Properties
		/// <summary>
		/// A zero duration makes alpha snap to ScaleTarget at the start, so only the scale
		/// animates.
		/// </summary>
		protected override float AlphaLength
		{
			// Don't fade localScale and alpha at the same time on appear
			get { return 0.0f; }
		}

		protected override string info
		{
			get { return string.Format("Pop-Fade in to {0}", ScaleTarget) + (CanvasGroup != null ? " - " + CanvasGroup.name : string.Empty); }
		}
		#endregion Properties
	}

	/// <summary>
	/// Play a pop-fade-out animation on the given graphic.
	/// Uses BBVariable on Length.
	/// </summary>
	[Category("BELTENIX - Comics")]
	[Description("Play a pop-fade-out animation on the given graphic.")]
	[Name("Pop-Fade Out")]
	public class PopFadeOut : PopFade
	{
		#region Constructors
		public PopFadeOut()
		{
			this.ScaleInitial = 1.0f;
			this.ScaleTarget = 0.0f;

			this.Ease = Ease.InBack;
			// Set false to keep the graphic; it is then deactivated instead, since ScaleTarget is
			// 0.
			this.DestroyOnDone = true;
		}
		#endregion Constructors
		#region Properties

		protected override string info
		{
			get { return string.Format("Pop-Fade out to {0}", ScaleTarget) + (CanvasGroup != null ? " - " + CanvasGroup.name : string.Empty); }
		}
		#endregion Properties
	}
}
