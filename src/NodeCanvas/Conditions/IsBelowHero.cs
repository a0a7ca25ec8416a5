/*
 * True when the agent's lane number is strictly less than the hero car's lane. It mirrors Is Above
 * Hero, so equal lanes satisfy neither check.
 */
using UnityEngine;

namespace NodeCanvas.Conditions
{
    [Category("BELTENIX - Driving AI")]
    [Task.AgentType(typeof(BELTENIX.Driving.DrivingGridNavigator))]
    [Name("Is Below Hero")]
    public class IsBelowHero : ConditionTask
    {
        private BELTENIX.Driving.DrivingGridNavigator navigator { get { return agent as BELTENIX.Driving.DrivingGridNavigator; } }

        protected override string info { get { return "Is Below Hero"; } }

        protected override bool OnCheck()
        {
            return navigator.Lane < BELTENIX.Driving.HeroCar.Instance.DrivingGridNavigator.Lane;
        }
    }
}
