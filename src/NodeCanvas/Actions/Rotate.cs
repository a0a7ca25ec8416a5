using DG.Tweening;
using BELTENIX;
using BELTENIX.UI.Comics;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Actions
{
	/// <summary>
	/// Rotate the given graphic.
	/// Uses BBVariable on Length for the rotation duration.
	/// </summary>
	[Category("BELTENIX - Comics/Advanced")]
	[Description("Rotate the given graphic.")]
	[Name("Rotate")]
	public class Rotate : DOTweenAction
	{
		#region Members
		public Transform Node;

		public float TargetAngle;
		#endregion Members

		#region Properties

		protected override string info
		{
			get { return string.Format("Rotate to {0}", TargetAngle) + (Node != null ? " - " + Node.name : string.Empty); }
		}

		#endregion Properties

		#region Methods

		protected override Tween PrepareTween()
		{
			// Only Z is set, so any X or Y rotation is cleared, and the rotation is in world
			// space. Fast takes the shortest turn, so going from 0 to 270 turns by -90 degrees.
			return Node.DORotate(new Vector3(0.0f, 0.0f, TargetAngle), Length.value, RotateMode.Fast).SetEase(this.Ease);
		}

		#endregion Methods
	}

	/// <summary>
	/// Play a scale animation on the given graphic.
	/// Uses BBVariable on Length.
	/// </summary>
	[Name("Scale")]
	[Category("BELTENIX - Comics/Advanced")]
	[Description("Play a scale animation on the given graphic.")]
	public class Scale : DOTweenAction
	{
		#region Members
		public Transform Node;

		public float ScaleInitial;
		public float ScaleTarget = 1.0f;
		#endregion Members

		#region Properties

		protected override string info
		{
			get { return string.Format("Scale to {0}", ScaleTarget) + (Node != null ? " - " + Node.name : string.Empty); }
		}

		#endregion Properties

		#region Methods

		protected override Tween PrepareTween()
		{
			// The scale snaps to ScaleInitial before tweening; it defaults to 0, so the node grows
			// from nothing unless set.
			this.Node.localScale = new Vector3(ScaleInitial, ScaleInitial, ScaleInitial);
			return this.Node.DOScale(new Vector3(ScaleTarget, ScaleTarget, ScaleTarget), Length.value).SetEase(this.Ease);
		}

		#endregion Methods
	}

	/// <summary>
	/// Play a shake animation on the given node.
	/// Uses BBVariable on Length for the shake duration.
	/// </summary>
	[Category("BELTENIX - Comics/Advanced")]
	[Description("Play a shake animation on the given node.")]
	[Name("Shake")]
	public class Shake : DOTweenAction
	{
		#region Members
		public Transform Node;

		public BBVector ShakeStrength = new Vector3(0.1f, 0.1f);
		#endregion Members

		#region Properties

		protected override string info
		{
			get { return "Shake" + (Node != null ? " - " + Node.name : string.Empty); }
		}

		#endregion Properties

		#region Methods

		protected override Tween PrepareTween()
		{
			// The arguments after strength are 500 vibrations, 180 degrees of randomness and no
			// snapping to whole units.
			return Node.DOShakePosition(Length.value, ShakeStrength.value, 500, 180.0f, false);
		}

		#endregion Methods
	}

	/// <summary>
	/// Shake the gameplay camera.
	/// Uses BBVariable on Length for the shake duration.
	/// </summary>
	[Category("BELTENIX - Comics")]
	[Description("Shake the gameplay camera.")]
	[Name("Shake Camera")]
	public class ShakeCamera : ActionTask
	{
		#region Members
		public BBFloat Duration = 0.25f;
		#endregion Members

		#region Properties

		protected override string info
		{
			get { return "Shake Camera"; }
		}

		#endregion Properties

		#region Methods

		protected override void OnExecute()
		{
			Gameplay.Instance.CameraController.Shake(CameraController.SHAKE_STRENGTH_DEFAULT, Duration.value);
			// Ends in the same frame; the action does not wait for the shake to finish.
			EndAction(true);
		}

		#endregion Methods

	}

	/// <summary>
	/// Slide from the Node to the Target.
	/// Uses BBVariable on Length for the slide duration.
	/// </summary>
	[Name("Slide")]
	[Description("Play a slide animation on the given node.")]
	public class Slide : DOTweenAction
	{
		#region Constructors

		public Slide()
		{
			this.Ease = Ease.OutSine;
		}

		#endregion Constructors

		#region Members
		public Transform Node;
		public Transform Target;
		#endregion Members

		#region Properties

		protected override string info
		{
			get { return "Slide" + (Node != null ? " - " + Node.name : string.Empty); }
		}

		#endregion Properties

		#region Methods

		protected override Tween PrepareTween()
		{
			// Get the local position of the target (in case of parenting)
			Vector3 targetLocalPosition;
			// Check if parented
			if (Node.parent != null)
			{
				// DOLocalMove works in the parent's space, so the target's world position is
				// converted into it; without a parent, local equals world. The position is read
				// once, so a Target that moves during the slide is not followed.
				targetLocalPosition = Node.parent.InverseTransformPoint(Target.position);
			}
			else
			{
				targetLocalPosition = Target.position;
			}

			return this.Node.DOLocalMove(targetLocalPosition, Length.value).SetEase(this.Ease);
		}

		#endregion Methods
	}

	/// <summary>
	/// Play a slide-fade animation on the given graphic.
	/// Uses BBVariable on Length.
	/// </summary>
	[Name("Slide-Fade")]
	[Category("BELTENIX - Comics/Advanced")]
	[Description("Play a slide-fade animation on the given node.")]
	public class SlideFade : DOTweenAction
	{

		#region Members

		public CanvasGroup CanvasGroup;
		public float DistanceInitial;
		public float DistanceTarget;
		public float Angle;
		public float AlphaInitial;
		public float AlphaTarget;

		#endregion Members

		#region Properties

		protected override string info
		{
			get { return string.Format("Slide-Fade to {0}", AlphaTarget) + (CanvasGroup != null ? " - " + CanvasGroup.name : string.Empty); }
		}

		#endregion Properties

		#region Methods

		protected override Tween PrepareTween()
		{
			// Set the initial state of the graphic
			CanvasGroup.gameObject.SetActive(true);

			// Calculate the initial and target position
			float angleInRadians = Angle * Mathf.Deg2Rad;
			// Offsets are relative to where the graphic sits when the tween is prepared.
			// Converting to Vector2 drops z, so the graphic ends up at z 0.
			Vector2 currentPosition = CanvasGroup.transform.localPosition;
			Vector2 offsetVectorInitial = new Vector2(Mathf.Cos(angleInRadians), Mathf.Sin(angleInRadians));
			Vector2 offsetVectorTarget = new Vector2(Mathf.Cos(angleInRadians), Mathf.Sin(angleInRadians));
			// With Angle 0 and DistanceInitial 100, the graphic starts 100 units to the right of
			// its current spot; Angle 90 puts it 100 units above.
			Vector2 initialPosition = currentPosition + (DistanceInitial * offsetVectorInitial);
			// A non-zero DistanceTarget leaves the graphic displaced, so a rerun that did not
			// destroy it starts from the new spot and goes further out.
			Vector2 targetPosition = currentPosition + (DistanceTarget * offsetVectorTarget);

			// Set the initial state of the graphic
			CanvasGroup.transform.localPosition = initialPosition;
			CanvasGroup.alpha = AlphaInitial;

			// Create a slide-fade in animation of the given graphic
			Sequence slideFadeSequence = DOTween.Sequence();
			slideFadeSequence.Append(CanvasGroup.transform.DOLocalMove(targetPosition, Length.value).SetEase(Ease));
			// The fade shares Length with the move and starts with it at time 0.
			slideFadeSequence.Insert(0.0f, DOTween.To(() => this.CanvasGroup.alpha, a => this.CanvasGroup.alpha = a, this.AlphaTarget, this.Length.value));

			return slideFadeSequence;
		}

		protected override void OnSequenceDone()
		{
			// As in PopFade, destroying wins; a graphic that is kept is deactivated only when it
			// faded to 0 or below.
			base.OnSequenceDone();

			// Destroy the graphic if desired
			if (DestroyOnDone)
			{
				Destroy(CanvasGroup.gameObject);
			}
			else if (AlphaTarget <= 0.0f)
			{
				// Disable the graphic from GameObject hierarchy if it's fading out
				CanvasGroup.gameObject.SetActive(false);
			}
		}

		#endregion Methods

	}

	/// <summary>
	/// Play a slide-fade-in animation on the given graphic.
	/// Uses BBVariable on Length.
	/// </summary>
	[Name("Slide-Fade In")]
	[Category("BELTENIX - Comics")]
	[Description("Play a slide-fade-in animation on the given graphic.")]
	public class SlideFadeIn : SlideFade
	{
		#region Constructors
		public SlideFadeIn()
		{
			this.AlphaInitial = 0.0f;
			this.AlphaTarget = 1.0f;
			// Starts 100 units along Angle and slides back to where the graphic was placed.
			this.DistanceInitial = 100.0f;
			this.DistanceTarget = 0.0f;
			this.Angle = 0.0f;

			this.Ease = Ease.OutSine;
		}
		#endregion Contructors
		#region Properties

		protected override string info
		{
			get { return string.Format("Slide-Fade in to {0}", AlphaTarget) + (CanvasGroup != null ? " - " + CanvasGroup.name : string.Empty); }
		}
		#endregion Properties
	}

	/// <summary>
	/// Play a slide-fade-out animation on the given graphic.
	/// Uses BBVariable on Length.
	/// </summary>
	[Category("BELTENIX - Comics")]
	[Description("Play a slide-fade-out animation on the given graphic.")]
	[Name("Slide-Fade Out")]
	public class SlideFadeOut : SlideFade
	{
		#region Constructors
		public SlideFadeOut()
		{
			this.AlphaInitial = 1.0f;
			this.AlphaTarget = 0.0f;
			this.DistanceInitial = 0.0f;
			this.DistanceTarget = 100.0f;
			this.Angle = 0.0f;

			this.Ease = Ease.InSine;
			// Set false to keep the graphic; it is then deactivated instead, since AlphaTarget is
			// 0.
			this.DestroyOnDone = true;
		}
		#endregion Constructors
		#region Properties

		protected override string info
		{
			get { return string.Format("Slide-Fade out to {0}", AlphaTarget) + (CanvasGroup != null ? " - " + CanvasGroup.name : string.Empty); }
		}
		#endregion Properties
	}
}
