/*
 * Drives the enemy's steering slot 1 with a CircleSteering around the current enemy target.
 * Starting assigns the behaviour and picks a random direction, and every update refreshes the
 * radius, thickness and center from the hero's position. The action fails once the target is no
 * longer valid and otherwise never ends on its own.
 */
using EPPZ.Geometry;
using BELTENIX;
using NodeCanvas.Variables;
using UnityEngine;

namespace NodeCanvas.Actions
{
    [Name("Circle Hero")]
    [Category("BELTENIX - AI")]
    [Task.AgentType(typeof(Enemy))]
    public class CircleHero : ActionTask
    {
        public BBFloat Radius = 2f;
        public BBFloat Thickness = 0.5f;

        public BELTENIX.Steering.SteeringBehaviourHandle Behaviour { get { return (agent as Enemy).SteeringBehaviourSlots[1]; } }
        private BELTENIX.Steering.CircleSteering steering = new BELTENIX.Steering.CircleSteering();

        protected override string info { get { return "Circle Hero - Radius = " + Radius.value.ToString("0.00"); } }

        protected override void OnExecute()
        {
            Behaviour.Target = steering;
            // A fair coin sets InvertDirection anew each time the action starts.
            steering.InvertDirection = Random.value < 0.5f;
            Circle();
        }

        protected override void OnUpdate()
        {
            Circle();
        }

        protected override void OnStop()
        {
            // Another action may have taken the slot since this one started, and clearing it then
            // would cancel that action's steering.
            if (Behaviour.Target == steering)
            {
                Behaviour.Target = null;
            }
        }

        private void Circle()
        {
            var hero = Gameplay.Instance.EnemyTarget;
            if (hero.IsValidTarget())
            {
                steering.CircleRadius = Radius;
                steering.CircleThickness = Thickness;
                steering.CircleCenter = hero.transform.position.XY();
            }
            else
            {
                EndAction(false);
            }
        }
    }
}
