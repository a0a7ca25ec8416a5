/*
 * Runs a hold-to-charge minigame. While any key is held, charge rises by ChargeRate per second,
 * capped at ChargeMax. The first frame after a release ends the action: success if charge reached
 * ChargeThreshold, failure otherwise, with a matching audio event. Every frame, Node is rotated
 * about Z by the charge in degrees.
 */
using BELTENIX;
using BELTENIX.UI.Comics;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.BehaviourTrees
{
	/// <summary>
	/// Charge smack minigame that players need to hold long enough to succeed.
	/// </summary>
	[Category("BELTENIX - Comics")]
	[Description("Charge smack minigame that players need to hold long enough to succeed.")]
	[Name("ChargeSmackGame")]
	public class ChargeSmackGame : ActionTask
	{
		#region Members

		public Transform Node;

		public BBFloat ChargeRate = 10.0f;
		public BBFloat ChargeThreshold = 45.0f;
		public BBFloat ChargeMax = 60.0f;

		private float charge;
		private bool wasCharging;

		#endregion Members

		#region Methods

		protected override void OnExecute()
		{
			// Reset on each execute so a rerun starts from zero with no pending release.
			charge = 0.0f;
			wasCharging = false;
		}

		protected override void OnUpdate()
		{
			bool charging = Input.anyKey;
			if (charging)
			{
				// With the defaults of 10 per second and a cap of 60, the handle stops rising
				// after 6 seconds of holding.
				charge = Mathf.Clamp(charge + ChargeRate.value * Time.deltaTime, 0.0f, ChargeMax.value);
			}
			else if (wasCharging)
			{
				// The defaults need 4.5 seconds of holding to reach 45; a release at 4 seconds
				// leaves 40 and fails.
				if (charge >= ChargeThreshold.value)
				{
					Audio.PostEvent("Comic04_Rad_11_Success");

					EndAction(true);
				}
				else
				{
					Audio.PostEvent("Comic04_Rad_11_Fail");

					EndAction(false);
				}
			}

			// Rotate the Node (handle)
			this.Node.rotation = Quaternion.Euler(0.0f, 0.0f, charge);

			// Runs after the release check, so on the release frame wasCharging is still true and
			// the result is decided before the flag is cleared.
			if (wasCharging != charging)
			{
				wasCharging = charging;

				// Triggers when "charging" changes value
				if (charging)
				{
					Audio.PostEvent("Comic04_Rad_11_Charge");
				}
			}
		}

		#endregion Methods

	}
}
