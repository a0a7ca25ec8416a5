/*
 * Tries a random lane change for a driving enemy and falls back to the opposite direction. The
 * Props layer is temporarily added to the obstacle mask so that props also block the move.
 */
using BELTENIX.Driving;
using UnityEngine;

namespace NodeCanvas.Actions
{
    [Name("Move Up or Down Randomly")]
    [Category("BELTENIX - Driving AI")]
    [Task.AgentType(typeof(DrivingEnemy))]
    public class MoveUpDown : ActionTask
    {
        public DrivingEnemy Agent { get { return agent as DrivingEnemy; } }

        protected override string info { get { return "Move Up or Down Randomly"; } }

        protected override void OnExecute()
        {
            // An agent that cannot move fails here, before the obstacle mask is touched.
            if (!Agent.CanMove())
            {
                EndAction(false);
                return;
            }

            DrivingGridNavigator navigator = Agent.GetComponent<DrivingGridNavigator>();
            DirectionType d = EPPZ.Geometry.MathExtensions.RandomChance(0.5f) ? DirectionType.Up : DirectionType.Down;
            LayerMask original = navigator.ObstacleMask;
            // The original mask is restored on both exits below, including the case where both
            // tries fail.
            navigator.ObstacleMask = original | LayerMask.GetMask("Props");
            if (!navigator.TryMove(d))
            {
                if (!navigator.TryMove(d == DirectionType.Up ? DirectionType.Down : DirectionType.Up))
                {
                    // Failed the first and second try.
                    navigator.ObstacleMask = original;
                    EndAction(false);
                    return;
                }
            }

            navigator.ObstacleMask = original;
            EndAction(true);
        }
    }
}
