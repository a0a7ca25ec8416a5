using NodeCanvas.Framework;

using BELTENIX;
using DG.Tweening;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Actions
{
    [Name("Load Deferred Preloads")]
    [Category("BELTENIX - Comics")]
    [Description("Manually trigger the loading of extra preload scenes.")]
    public class LoadDeferredPreloads : ActionTask
    {
        protected override string info
        {
            get { return "Load Deferred Preloads"; }
        }

        protected override void OnExecute()
        {
            BeltenixGame.Instance.UIStack.LoadDeferredPreloads();

            EndAction(true);
        }
    }
}

#endif // NODE_CANVAS_INSTALLED
