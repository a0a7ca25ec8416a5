/*
 * A decorator minigame. Each tick, the gauge drains by DrainRatePerSecond × deltaTime, then the
 * child runs. Each child success adds FillRatePerSuccess and resets the child so it can succeed
 * again. The fill is mirrored on the optional PowerGauge slider. The node succeeds at 1, fails at
 * 0 only when FailOnEmpty is set, and otherwise keeps running. Fill returns to InitialFill on
 * awake, on graph start and on reset.
 */
using BELTENIX;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;
using UnityEngine.UI;

namespace NodeCanvas.BehaviourTrees
{
	[Name("PowerGaugeGame")]
	[Category("BELTENIX - Comics")]
	[Description("Power gauge minigame that players need to fill with repeated success actions while it slowly drains. Returns success once full.")]
	public class PowerGaugeGame : BTDecorator
	{
		public Slider PowerGauge;
		[SliderField(0f, 1f)]
		public BBFloat InitialFill = 0.5f;
		public BBFloat FillRatePerSuccess = 0.05f;
		public BBFloat DrainRatePerSecond = 0.1f;

		public BBBool FailOnEmpty = false;

		/// <summary>
		/// The current gauge level, clamped to 0..1 at each step.
		/// </summary>
		float fill;

		protected override void OnAwake()
		{
			ResetFill();
		}

		public override void OnGraphStarted()
		{
			ResetFill();
		}

		protected override void OnReset()
		{
			ResetFill();
		}

		protected override Status OnExecute(Component agent, Blackboard blackboard)
		{
			if (decoratedConnection == null)
			{
				// With no child, the node rests and the fill is left untouched.
				return Status.Resting;
			}

			// The drain comes before the child runs: 0.5 with a rate of 0.1 and a deltaTime of
			// 0.02 becomes 0.498.
			fill = Mathf.Clamp01(fill - Time.deltaTime * DrainRatePerSecond);
			var performActionStatus = decoratedConnection.Execute(agent, blackboard);
			if(performActionStatus == Status.Success)
			{
				// For example, 0.98 + 0.05 clamps to 1, which triggers success later in this tick.
				fill = Mathf.Clamp01(fill + FillRatePerSuccess);
				// Resetting makes the child run again from the start on the next tick.
				decoratedConnection.ResetConnection();
			}
			

			if (PowerGauge != null)
			{
				PowerGauge.value = fill;
			}

			if (fill >= 1f)
			{
				return Status.Success;
			}
			else if (fill <= 0f && FailOnEmpty)
			{
				return Status.Failure;
			}
			else
			{
				return Status.Running;
			}


		}

		void ResetFill()
		{
			fill = InitialFill;
		}
    }
}
