/*
 * Action that plays a HUD title bar of the chosen type and waits for it to finish. When the bar
 * raises Done, it shows the go arrow in the chosen direction and ends with success.
 */
using BELTENIX;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
    [Name("Play Title Bar")]
    [Category("BELTENIX - UI")]
    [Description("Plays title bar effect.")]
    public class PlayTitleBar : ActionTask
    {
        public BELTENIX.UI.Hud.TitleBarType TitleType;
        public BELTENIX.UI.Hud.GoArrow.Direction Arrow;

        protected override string info
        {
            get
            {
                return "Play Title Bar";
            }
        }

        protected override void OnExecute()
        {
            var titleBar = Gameplay.Instance.Hud.PlayTitleBar(TitleType);
            // The action stays running until the title bar raises Done.
            titleBar.Done += OnDone;
        }

        private void OnDone()
        {
            Gameplay.Instance.Hud.PlayGoArrow(Arrow);
            EndAction(true);
        }
    }
}
