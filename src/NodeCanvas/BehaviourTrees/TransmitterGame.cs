/*
 * A condition for the transmitter minigame. It passes when the position wave's local Y is within
 * PositionTolerance of 0 and the scale wave's Y scale is within ScaleTolerance of 1. On success it
 * turns off both Slidable-driven updaters, snaps the waves exactly to Y 0 and scale 1, and shows
 * SuccessText.
 */
using BELTENIX;
using BELTENIX.UI.Comics;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;
using UnityEngine.UI;

namespace NodeCanvas.BehaviourTrees
{
	[Category("BELTENIX - Comics")]
	[Name("TransmitterGame")]
	[Description("Transmitter minigame which returns success once the give waves overlap (scale and position).")]
	public class TransmitterGame : ConditionTask
	{
		public UpdatePositionYFromSlidable PositionWave;
		public UpdateScaleYFromSlidable ScaleWave;
		public Text SuccessText;
		public BBFloat PositionTolerance = 5f;
		public BBFloat ScaleTolerance = 0.1f;

		protected override bool OnCheck()
		{
			// The target is Y 0, which the position updater's defaults reach at a slider ratio of
			// 0.4.
			var posDiff = Mathf.Abs(PositionWave.transform.localPosition.y);
			var scaleDiff = Mathf.Abs(ScaleWave.transform.localScale.y - 1f);
			// The comparisons are strict, so a difference exactly equal to a tolerance does not
			// pass.
			if (posDiff < PositionTolerance && scaleDiff < ScaleTolerance)
			{
				// The updaters are turned off before snapping, so their Update cannot overwrite
				// the exact values next frame.
				PositionWave.enabled = false;
				ScaleWave.enabled = false;
				PositionWave.transform.localPosition = new Vector3(PositionWave.transform.localPosition.x, 0, PositionWave.transform.localPosition.z);
				ScaleWave.transform.localScale = new Vector3(ScaleWave.transform.localScale.x, 1, ScaleWave.transform.localScale.z);
				SuccessText.gameObject.SetActive(true);
				return true;
			}
			return false;
		}

	}
}
