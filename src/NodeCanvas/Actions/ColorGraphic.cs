/*
 * Tweens a UI Graphic's color from whatever it is when the tween starts to NewColor over Length
 * seconds, using the inherited Ease. DOTweenAction wraps the tween in its delayed sequence and
 * decides when the action ends.
 */
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using DG.Tweening;
using NodeCanvas.Variables;
using UnityEngine.UI;

namespace NodeCanvas.Actions
{
    [Category("BELTENIX - Comics/Advanced")]
    [Name("Color Graphic")]
    [Description("Play a color animation on the given graphic.")]
    public class ColorGraphic : DOTweenAction
    {
        public UnityEngine.UI.Graphic TargetGraphic;
        public Color NewColor;

        protected override string info
        {
            get { return "Color Graphic" + (TargetGraphic != null ? " - " + TargetGraphic.name : string.Empty); }
        }

        protected override Tween PrepareTween()
        {
            // The getter and setter read and write TargetGraphic.color live on each tween update,
            // so TargetGraphic must be assigned before the action executes.
            var t = DOTween.To(() => TargetGraphic.color, (c) => TargetGraphic.color = c, NewColor, Length);
            t.SetEase(Ease);
            return t;
        }
    }
}
