/*
 * True when no occupant is registered in the adjacent lane at the agent's current slot. Above
 * checks one lane up, and otherwise the check is one lane down.
 */
using UnityEngine;

namespace NodeCanvas.Conditions
{
    [Category("BELTENIX - Driving AI")]
    [Task.AgentType(typeof(BELTENIX.Driving.DrivingGridNavigator))]
    [Name("Is Lane Clear")]
    public class IsLaneClear : ConditionTask
    {
        public bool Above;
        private BELTENIX.Driving.DrivingGridNavigator navigator { get { return agent as BELTENIX.Driving.DrivingGridNavigator; } }

        protected override string info { get { return "Is Lane " + (Above ? "Above" : "Below") + " Clear"; } }

        protected override bool OnCheck()
        {
            return BELTENIX.Driving.DrivingTarget.Instance.GetOccupant(navigator.Lane + (Above ? 1 : -1), navigator.Slot) == null;
        }
    }
}
