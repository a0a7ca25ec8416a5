using NodeCanvas.Framework;
using BELTENIX.Items;
using BELTENIX.UI;

using BELTENIX;
using UnityEngine.SceneManagement;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Actions
{
	[Description("Shows a message popup. Returns success once dismissed.")]
	[Category("BELTENIX")]
	[Name("Message Popup")]
	public class MessagePopup : ActionTask 
	{
		public BELTENIX.UI.ConfirmationInfo ConfirmationInfo;

		protected override void OnExecute()
		{
			base.OnExecute();

			BeltenixGame.Instance.UIStack.Push("MessagePopup", Ok, false, ConfirmationInfo);
		}

		private void Ok(object confirmationResult)
		{
			EndAction(true);
		}
	}
}
#endif
