/*
 * Checks whether the grid slot just ahead of a driving agent, in its own lane, is blocked by
 * anything on the Obstacles or Props layers.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;
using BELTENIX.Driving;

namespace NodeCanvas.Conditions
{
    [Category("BELTENIX - AI")]
    [Name("Is Obstacle Ahead")]
    [AgentType(typeof(DrivingGridNavigator))]
    public class IsObstacleAhead : ConditionTask
    {
        private int blockerMask;

        public DrivingGridNavigator Agent
        {
            get { return agent as DrivingGridNavigator; }
        }

        protected override string info
        {
            get
            {
                return "Is Obstacle Ahead";
            }
        }

        protected override void OnAwake()
        {
            // The layer mask is built once when the task wakes, not on every check.
            blockerMask = LayerMask.GetMask(new string[] { "Obstacles", "Props" });
        }

        protected override bool OnCheck()
        {
            // Example: an agent in lane 2, slot 4 checks slot 5 of lane 2.
            return DrivingTarget.Instance.IsBlocked(Agent.Lane, Agent.Slot + 1, blockerMask);
        }
    }
}
