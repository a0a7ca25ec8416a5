/*
 * Moves an enemy vertically to the hero's height through steering slot 0, keeping its own x, and
 * turns it to face the hero every update. The action succeeds once the vertical gap is within
 * Radius and fails if the target becomes invalid. The path gets no completion callback, so only
 * the Radius check ends the action successfully.
 */
using EPPZ.Geometry;
using BELTENIX;
using BELTENIX.Steering;
using NodeCanvas.Variables;
using UnityEngine;

namespace NodeCanvas.Actions
{
    [Task.AgentType(typeof(Enemy))]
    [Name("Go To Attack Y")]
    [Category("BELTENIX - AI")]
    public class GoToAttackY : ActionTask
    {
        public BBFloat Radius = 0.5f;

        public SteeringBehaviourHandle Behaviour { get { return (agent as Enemy).SteeringBehaviourSlots[0]; } }

        public Entity CharacterAgent { get { return agent.GetComponent<Entity>(); } }

        private FollowPath steering = new FollowPath();

        protected override string info { get { return "Go To Attack Y"; } }

        protected override void OnExecute()
        {
            Behaviour.Target = steering;
            FollowY();
        }

        protected override void OnUpdate()
        {
            FollowY();
        }

        protected override void OnStop()
        {
            if (Behaviour.Target == steering)
            {
                Behaviour.Target = null;
            }
        }

        private void FollowY()
        {
            var hero = Gameplay.Instance.EnemyTarget;
            if (hero.IsValidTarget())
            {
                Vector3 heroPosition = hero.transform.position;
                float yDiff = heroPosition.y - agent.transform.position.y;
                // The destination keeps the agent's current x and takes only the hero's y; for
                // example, agent (4,1) and hero (0,3) give (4,3).
                Vector2 destination = agent.transform.position;
                destination.y += yDiff;
                steering.SetDestination(agent.transform.position, destination);
                CharacterAgent.Steering.LookAt(heroPosition.XY());

                // This is checked after the path is set, so the final frame still issues a move.
                // With Radius 0.5, a gap of exactly 0.5 succeeds.
                if (Mathf.Abs(yDiff) <= Radius)
                {
                    EndAction(true);
                }
            }
            else
            {
                EndAction(false);
            }
        }
    }
}
