/*
 * A behaviour-tree action that asks the agent's grid navigator to shift one lane up or down.
 */
using NodeCanvas.Variables;
using UnityEngine;

namespace NodeCanvas.Actions
{
    [Name("Change Lane")]
    [Category("BELTENIX - Driving AI")]
    [Task.AgentType(typeof(BELTENIX.Driving.DrivingGridNavigator))]
    public class ChangeLane : ActionTask
    {
        public bool Up;

        private BELTENIX.Driving.DrivingGridNavigator navigator { get { return agent as BELTENIX.Driving.DrivingGridNavigator; } }

        protected override string info { get { return "Change Lane - " + (Up ? "Up" : "Down"); } }

        protected override void OnExecute()
        {
            bool moved = navigator.TryMove(Up ? BELTENIX.Driving.DirectionType.Up : BELTENIX.Driving.DirectionType.Down);
            // The action succeeds only if TryMove reports that the move happened, so a blocked
            // lane fails it at once instead of waiting.
            EndAction(moved);
        }
    }
}
