/*
 * True when the agent's lane number is strictly greater than the hero car's lane. Sharing a lane
 * gives false, as does being in a lower lane.
 */
using UnityEngine;

namespace NodeCanvas.Conditions
{
	[Category("BELTENIX - Driving AI")]
	[Task.AgentType(typeof(BELTENIX.Driving.DrivingGridNavigator))]
	[Name("Is Above Hero")]
	public class IsAboveHero : ConditionTask
	{
		private BELTENIX.Driving.DrivingGridNavigator navigator { get { return agent as BELTENIX.Driving.DrivingGridNavigator; } }

		protected override string info { get { return "Is Above Hero"; } }

		protected override bool OnCheck()
		{
			return navigator.Lane > BELTENIX.Driving.HeroCar.Instance.DrivingGridNavigator.Lane;
		}
	}
}
