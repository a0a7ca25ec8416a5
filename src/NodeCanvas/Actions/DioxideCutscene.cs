/*
 * Two comic sequence actions that each finish in the frame they run: one hides the skip button on
 * the gameplay HUD, the other closes the assigned comic and starts the fade and black-bar
 * transitions.
 */
using DG.Tweening;
using BELTENIX;
using BELTENIX.UI.Comics;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;
using UnityEngine.UI;

namespace NodeCanvas.Actions
{
	/// <summary>
	/// Disables skipping for the Comic.
	/// </summary>
	[Category("BELTENIX - Comics")]
	[Name("Disable Skipping")]
	[Description("Permanently disables skipping for the current comic (use only near the end to prevent transition issues).")]
	public class DisableSkipping : ActionTask
	{
		#region Methods
		protected override void OnExecute()
		{
			Gameplay.Instance.Hud.HideSkipButton();

			EndAction(true);
		}
		#endregion Methods
	}

	/// <summary>
	/// End of comic action.
	/// </summary>
	[Category("BELTENIX - Comics")]
	[Description("Triggers the end of the comic.")]
	[Name("End Comic")]
	public class EndComic : ActionTask
	{
		#region Members
		public Comic Comic;
		#endregion Members
		#region Methods
		protected override void OnExecute()
		{
			// Comic is dereferenced without a null check, so it must be assigned before this
			// action runs.
			Comic.Close();
			BeltenixGame.Instance.Transitions.FadeFromColor(1.0f);
			BeltenixGame.Instance.Transitions.MoveBlackBars(0.0f, 1.0f);

			// Succeeds at once instead of waiting for the transitions started above to finish.
			EndAction(true);
		}
		#endregion Methods
	}
}
