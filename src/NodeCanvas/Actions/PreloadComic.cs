/*
 * One-shot action that loads the comic UI for ComicKey without showing it, then ends at once.
 */
using BELTENIX;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
    [Category("BELTENIX - Quests")]
    [Name("Preload Comic")]
    [Description("Preload a comic.")]
    public class PreloadComic : ActionTask
    {
        public string ComicKey;

        protected override void OnExecute()
        {
            BeltenixGame.Instance.UIStack.Load(ComicKey);
            EndAction(true);
        }
    }
}
