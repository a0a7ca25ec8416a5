/*
 * Steers an enemy along a path to the spot its melee attack wants, using steering slot 0 and a
 * FollowPath. Each update looks up the attack state by AttackKey and checks the enemy target
 * against that attack's damage type. It then resets the path toward the attack location, and the
 * path's completion callback ends the action with its result. Stop releases the slot only if it
 * still holds this steering.
 */
using System;
using EPPZ.Camera;
using EPPZ.Geometry;
using BELTENIX;
using BELTENIX.Battles;
using BELTENIX.Steering;
using NodeCanvas.Variables;
using UnityEngine;
using Random = UnityEngine.Random;

namespace NodeCanvas.Actions
{
    [Category("BELTENIX - AI")]
    [Name("Go To Attack Location")]
    [Task.AgentType(typeof(Enemy))]
    public class GoToAttackLocation : ActionTask
    {
        public string AttackKey = "Punch";
        public float ArriveRadius = 0.1f;

        public SteeringBehaviourHandle Behaviour { get { return (agent as Enemy).SteeringBehaviourSlots[0]; } }
        public Entity EntityAgent { get { return agent.GetComponent<Entity>(); } }
        private FollowPath steering = new FollowPath();

        protected override string info
        {
            get { return "Go To Attack Location"; }
        }

        protected override void OnExecute()
        {
            Behaviour.Target = steering;
            steering.ArriveRadius = ArriveRadius;
            Follow();
        }

        protected override void OnUpdate()
        {
            Follow();
        }

        protected override void OnStop()
        {
            if (Behaviour.Target == steering)
            {
                Behaviour.Target = null;
            }
        }

        private void Follow()
        {
            var hero = Gameplay.Instance.EnemyTarget;

            IEntityState state;
            // A missing key or a state that is not a melee attack fails the action with a warning,
            // and this lookup repeats on every update.
            if (!EntityAgent.StatesByKey.TryGetValue(AttackKey, out state))
            {
                Debug.LogWarning("Not a valid entity state.");
                EndAction(false);
                return;
            }
            IMeleeAttackState attackState = state as IMeleeAttackState;
            if (attackState == null)
            {
                Debug.LogWarning("Not a valid attack state.");
                EndAction(false);
                return;
            }

            if (hero.IsValidTarget(attackState.DamageType))
            {
                Vector2 destination = attackState.GetAttackTargetLocation();
                // This runs on every update, so the destination tracks the attack location as it
                // changes. Finished receives the FollowPath outcome.
                steering.SetDestination(agent.transform.position, destination, Finished);
            }
            else
            {
                EndAction(false);
                return;
            }
        }

        private void Finished(bool succeeded)
        {
            EndAction(succeeded);
        }
    }
}
