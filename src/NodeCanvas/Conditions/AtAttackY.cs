/*
 * Holds two conditions. The first tests whether an entity is lined up vertically with the enemy
 * target, is facing it, and is optionally close enough horizontally. The second forwards to the
 * entity's own CanAttack.
 */
using BELTENIX;
using NodeCanvas.Variables;
using UnityEngine;

namespace NodeCanvas.Conditions
{
    [Task.AgentType(typeof(Entity))]
    [Name("At Attack Y")]
    [Category("BELTENIX - AI")]
    public class AtAttackY : ConditionTask
    {
        public BBFloat Radius = 0.5f;
        public BBFloat MinX = 0;
        public BBBool RequireFacing = true;

        public Entity Agent { get { return agent as Entity; } }

        protected override string info
        {
            get { return "At Attack Y"; }
        }

        protected override bool OnCheck()
        {
            Vector3 targetPos = Gameplay.Instance.EnemyTarget.transform.position;
            Vector3 dir = targetPos - Agent.transform.position;

            float scale = Agent.transform.localScale.x;
            // Facing comes from the sign of the x scale, where a negative scale faces left. A zero
            // x gap counts as facing for a non-negative scale.
            bool facingTarget = (scale < 0 && dir.x < 0) ||
                (scale >= 0 && dir.x >= 0);

            // A MinX of 0 turns off the horizontal limit. Otherwise the x gap must be strictly
            // below MinX, so MinX 2 rejects a gap of exactly 2.
            return Mathf.Abs(dir.y) <= Radius &&
                (!RequireFacing || facingTarget) &&
                (MinX == 0 || MinX > Mathf.Abs(agent.transform.position.x - targetPos.x));
        }
    }

    [Category("BELTENIX - AI")]
    [Task.AgentType(typeof(Entity))]
    [Name("Can Attack")]
    public class CanAttack : ConditionTask
    {
        public CanAttack() { }

        protected override string info
        {
            get { return "Can Attack"; }
        }

        //Called once per frame while the condition is active.
        //Return whether the condition is success or failure.
        protected override bool OnCheck()
        {
            return (agent as Entity).CanAttack();
        }
    }
}
