/*
 * Fades a CanvasGroup's alpha through the DOTweenAction sequence. FadeIn and FadeOut are presets
 * that differ from Fade only in their constructor defaults and info text. PrepareTween activates
 * the group and optionally forces the start alpha. After a waited completion the group is
 * destroyed, or deactivated when the target alpha is zero or less.
 */
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using DG.Tweening;

namespace NodeCanvas.Actions
{
    [Category("BELTENIX - Comics/Advanced")]
    [Name("Fade")]
    [Description("Play a fade animation on the given graphic.")]
    public class Fade : DOTweenAction
    {

        public CanvasGroup CanvasGroup;
        public NodeCanvas.Variables.BBFloat AlphaInitial;
        public NodeCanvas.Variables.BBFloat AlphaTarget;
        public bool UseCurrentForInitial;

        protected override string info
        {
            get { return string.Format("Fade to {0}", AlphaTarget) + (CanvasGroup != null ? " - " + CanvasGroup.name : string.Empty); }
        }

        protected override Tween PrepareTween()
        {
            // PrepareTween runs inside OnExecute before any Delay elapses, so the group turns
            // active and takes AlphaInitial at once. With Delay 0.5 and AlphaInitial 0, it sits
            // active but invisible for half a second.
            CanvasGroup.gameObject.SetActive(true);
            if (!UseCurrentForInitial)
                CanvasGroup.alpha = AlphaInitial.value;


            var t = DOTween.To(() => CanvasGroup.alpha, (a) => CanvasGroup.alpha = a, AlphaTarget.value, Length.value);
            t.SetEase(Ease);
            return t;
        }

        /// <summary>
        /// Reached only when WaitUntilDone is true. The action is ended first, and the group is
        /// cleaned up afterwards.
        /// </summary>
        protected override void OnSequenceDone()
        {
            base.OnSequenceDone();
            // DestroyOnDone takes priority over deactivation. A FadeOut with its default target 0
            // destroys the object rather than just hiding it.
            if (DestroyOnDone)
            {
                GameObject.Destroy(CanvasGroup.gameObject);
            }
            else if (AlphaTarget.value <= 0)
            {
                CanvasGroup.gameObject.SetActive(false);
            }
        }
    }

    [Category("BELTENIX - Comics")]
    [Name("Fade In")]
    [Description("Play a fade-in animation on the given graphic.")]
    public class FadeIn : Fade
    {
        /// <summary>
        /// Defaults fade from transparent to fully opaque. Because the target is above zero, the
        /// group stays active when the fade completes.
        /// </summary>
        public FadeIn()
        {
            AlphaInitial = 0;
            AlphaTarget = 1;
            Ease = Ease.Linear;
        }

        protected override string info
        {
            get { return string.Format("Fade in to {0}", AlphaTarget) + (CanvasGroup != null ? " - " + CanvasGroup.name : string.Empty); }
        }
    }

    [Category("BELTENIX - Comics")]
    [Name("Fade Out")]
    [Description("Play a fade-out animation on the given graphic.")]
    public class FadeOut : Fade
    {
        /// <summary>
        /// Defaults fade from opaque to transparent and destroy the faded object. Clearing
        /// DestroyOnDone leaves the object deactivated instead, since the target is 0.
        /// </summary>
        public FadeOut()
        {
            AlphaInitial = 1;
            AlphaTarget = 0;
            Ease = Ease.Linear;
            DestroyOnDone = true;
        }

        protected override string info
        {
            get { return string.Format("Fade out to {0}", AlphaTarget) + (CanvasGroup != null ? " - " + CanvasGroup.name : string.Empty); }
        }
    }
}
