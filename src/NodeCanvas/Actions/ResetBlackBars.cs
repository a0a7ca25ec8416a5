/*
 * An action that moves the HUD black bars to size 0 over Duration. It either waits for the move's
 * completion callback or ends immediately.
 */
using BELTENIX;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Actions
{
	[Category("BELTENIX - Comics")]
	[Name("Reset Black Bars")]
	[Description("Resets the black bars on the HUD to zero.")]
	public class ResetBlackBars : ActionTask
	{
        public BBFloat Duration = 0;
        public bool WaitUntilDone = true;

		protected override string info
		{
			get
			{
                // Duration is shown with two decimals, so 0.5 becomes "Reset Black Bars - 0.50".
                return "Reset Black Bars" + ( Duration != null ? " - " + Duration.value.ToString( "0.00" ) : string.Empty );
			}
		}

		protected override void OnExecute()
		{
            if (WaitUntilDone)
            {
				// Passing OnResetDone keeps the action running until the bars finish moving.
				BeltenixGame.Instance.Transitions.MoveBlackBars(0, Duration, OnResetDone);
            }
            else
            {
				// With no callback, the action succeeds while the bars are still animating.
				BeltenixGame.Instance.Transitions.MoveBlackBars(0, Duration, null);
                EndAction(true);
            }
		}

        private void OnResetDone()
        {
            EndAction(true);
        }
	}
}
