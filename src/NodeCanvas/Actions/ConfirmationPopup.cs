/*
 * A node action that pushes a "ConfirmationPopup" screen with ConfirmationInfo onto the UI stack
 * and stays running until the popup calls back.
 */
using BELTENIX;
using BELTENIX.UI;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
	[Name("Confirmation Popup")]
	[Category("BELTENIX")]
	[Description("Shows a confirmation popup. Returns success if the YES option is chosen, failure if the NO option is chosen.")]
	public class ConfirmationPopup : ActionTask
	{
		public ConfirmationInfo ConfirmationInfo;

		protected override void OnExecute()
		{
			base.OnExecute();

			BeltenixGame.Instance.UIStack.Push("ConfirmationPopup", Confirmation, false, ConfirmationInfo);
		}

		private void Confirmation(object confirmationResult)
		{
            // Any non-null result counts as YES and ends with success; a null result ends with
            // failure.
            EndAction( confirmationResult != null );
		}
	}
}
