/*
 * Returns true when the hit bounds of the agent's melee attack state named AttackKey, for its
 * facing, overlap the damage collider bounds of Gameplay's current enemy target in the XY plane. A
 * missing key, or a state that is not a melee attack, logs a warning and returns false.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using BELTENIX;
using UnityEngine;

namespace NodeCanvas.Conditions
{
    [Category("BELTENIX - AI")]
    [Name("In Attack Range")]
    [AgentType(typeof(Entity))]
    public class InAttackRange : ConditionTask
    {
        public string AttackKey = "Punch";

        public Entity Agent
        {
            get { return agent as Entity; }
        }

        protected override string info
        {
            get
            {
                return "In Attack Range";
            }
        }

        protected override bool OnCheck()
        {
            var target = Gameplay.Instance.EnemyTarget;

            IEntityState state;
            if (!Agent.StatesByKey.TryGetValue(AttackKey, out state))
            {
                Debug.LogWarning("Not a valid entity state.");
                return false;
            }

            var atk = state as IMeleeAttackState;
            if (atk == null)
            {
                Debug.LogWarning("Not a valid attack state.");
                return false;
            }
            var hitBounds = atk.GetFacingHitBounds();
            // EnemyTarget must be set, since its collider is read without a null check.
            var targetBounds = target.DamageCollider.bounds;
            return hitBounds.IntersectsXY(targetBounds);
        }
    }
}
