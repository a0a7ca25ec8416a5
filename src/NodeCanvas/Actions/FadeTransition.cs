using NodeCanvas.Framework;
using BELTENIX.Items;
using BELTENIX.UI;

using BELTENIX;
using UnityEngine.SceneManagement;
using NodeCanvas.Variables;
using UnityEngine;
using DG.Tweening;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Actions
{
	[Category("BELTENIX - Quests")]
    [Description("Fade out or in the game screen.")]
    [Name("Fade Transition")]
    public class FadeTransition : ActionTask 
	{
        public enum FadeType
        {
            FadeFromColor,
            FadeToColor,
        }

        public FadeType Type;
        public Color FadeColor = Color.black;
        public BBFloat Duration = 1f;
        public bool WaitUntilDone = true;

        protected override void OnExecute()
        {
            var tween = this.Type == FadeType.FadeFromColor ? BeltenixGame.Instance.Transitions.FadeFromColor(this.Duration, this.FadeColor, false) : BeltenixGame.Instance.Transitions.FadeToColor(this.Duration, this.FadeColor);
            
            if (this.WaitUntilDone)
                tween.OnComplete(OnFadeDone);
            else
                EndAction(true);
        }

		private void OnFadeDone()
		{
			EndAction(true);
		}
    }
}
#endif
