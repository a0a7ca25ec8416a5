/*
 * True only when the hero is not boosting and the agent sits exactly one slot before the hero's
 * slot; for example, hero slot 3 needs agent slot 2.
 */
using UnityEngine;

namespace NodeCanvas.Conditions
{
    [Category("BELTENIX - Driving AI")]
    [Task.AgentType(typeof(BELTENIX.Driving.DrivingGridNavigator))]
    [Name("Is Behind Hero")]
    public class IsBehindHero : ConditionTask
    {
        private BELTENIX.Driving.DrivingGridNavigator navigator { get { return agent as BELTENIX.Driving.DrivingGridNavigator; } }

        protected override string info { get { return "Is Behind Hero"; } }

        protected override bool OnCheck()
        {
            return !BELTENIX.Driving.HeroCar.Instance.IsBoosting && navigator.Slot == BELTENIX.Driving.HeroCar.Instance.DrivingGridNavigator.Slot - 1;
        }
    }
}
