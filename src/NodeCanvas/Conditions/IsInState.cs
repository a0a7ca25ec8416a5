/*
 * Returns true when the Entity agent's current state is the same instance as the state registered
 * under StateKey. An unknown key logs a warning and returns false instead of failing silently.
 */
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using BELTENIX;

namespace NodeCanvas.Conditions
{
    [Category("BELTENIX - AI")]
    [Name("Is In State")]
    [AgentType(typeof(Entity))]
    public class IsInState : ConditionTask
    {
        public string StateKey = "Punch";

        public Entity Agent
        {
            get { return agent as Entity; }
        }

        protected override string info
        {
            get
            {
                return "Is In State " + StateKey;
            }
        }

        protected override bool OnCheck()
        {
            IEntityState state;
            if (!Agent.StatesByKey.TryGetValue(StateKey, out state))
            {
                Debug.LogWarning("Not a valid entity state.");
                return false;
            }
            // This compares references, so only the exact registered state object matches.
            return Agent.State == state;
        }
    }
}
