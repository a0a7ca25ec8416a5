/*
 * An action that calls Show or Hide on a ComicMovable, depending on EffectMode.
 */
using BELTENIX;
using BELTENIX.UI.Comics;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
    [Name("Update Comic Movable")]
    [Category("BELTENIX - Comics")]
    [Description("Show or Hide a given ComicMovable.")]
    public class UpdateComicMovable : ActionTask
    {
        public ComicMovable Movable;
        public enum Mode
        {
            Show,
            Hide
        }
        public Mode EffectMode;

        protected override string info
        {
            get
            {
                // This produces labels such as "Panel.Show()", leaving out the name when no
                // Movable is set.
                return ( Movable != null ? Movable.name + "." : string.Empty ) + EffectMode.ToString() + "()";
            }
        }

        protected override void OnExecute()
        {
            switch (EffectMode)
            {
                case Mode.Show: Movable.Show();
					break;
                case Mode.Hide: Movable.Hide();
					break;
            }

            // Succeeds right after the call, without waiting for anything Show or Hide may start.
            EndAction(true);
        }
    }
}
