/*
 * Paths an enemy to a blackboard GameObject or, when none is set, to a fixed blackboard point,
 * using the steering slot chosen by SteeringSlot. The path's completion callback ends the action
 * with its result.
 */
using BELTENIX;
using EPPZ.Geometry;
using BELTENIX.Battles;
using NodeCanvas.Variables;
using UnityEngine;

namespace NodeCanvas.Actions
{
    [Task.AgentType(typeof(Enemy))]
    [Name("Go To Location")]
    [Category("BELTENIX - AI")]
    public class GoToLocation : ActionTask
    {
        public BBGameObject Location;
        public BBVector2 LocationPoint;
        public Enemy.SteeringSlots SteeringSlot;
        public BBFloat Radius = 0.1f;

        public BELTENIX.Steering.SteeringBehaviourHandle Behaviour { get { return (agent as Enemy).SteeringBehaviourSlots[(int)SteeringSlot]; } }
        private BELTENIX.Steering.FollowPath steering = new BELTENIX.Steering.FollowPath();

        protected override string info { get { return "Go To Location " + (Location.isNull ? LocationPoint.ToString() : Location.ToString()); } }

        protected override void OnExecute()
        {
            Behaviour.Target = steering;
            steering.ArriveRadius = Radius;
            Follow();
        }

        protected override void OnUpdate()
        {
            // A fixed point is sent only once at start, so changes to LocationPoint after that are
            // not picked up. An object target is re-followed every update.
            if (!Location.isNull)
            {
                Follow();
            }
        }

        protected override void OnStop()
        {
            // The slot is left alone if another action has replaced this steering in the meantime.
            if (Behaviour.Target == steering)
            {
                Behaviour.Target = null;
            }
        }

        private void Follow()
        {
            Vector2 dest;
            if (!Location.isNull)
            {
                dest = Location.value.transform.position.XY();
            }
            else
            {
                dest = LocationPoint.value;
            }
            steering.SetDestination(agent.transform.position, dest, Finished);
        }

        private void Finished(bool succeeded)
        {
            EndAction(succeeded);
        }
    }
}
