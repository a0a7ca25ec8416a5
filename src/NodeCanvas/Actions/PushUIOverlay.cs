using NodeCanvas.Framework;
using BELTENIX.Items;
using BELTENIX.UI;

using BELTENIX;
using UnityEngine.SceneManagement;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Actions
{
	[Description("Pushes a UI scene.")]
	[Category("BELTENIX")]
	[Name("Push UI Overlay")]
	public class PushUIOverlay : ActionTask 
	{
		public string SceneName;
        public bool HidePrevious = true;
		public bool WaitUntilPopped = true;

        protected override void OnExecute()
        {
            base.OnExecute();

			BeltenixGame.Instance.UIStack.Push(this.SceneName, ScenePopped, this.HidePrevious, null);

			if (!this.WaitUntilPopped)
				EndAction(true);
        }

		private void ScenePopped(object confirmationResult)
		{
			if (this.WaitUntilPopped)
				EndAction(true);
		}
    }
}

#endif
