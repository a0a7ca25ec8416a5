/*
 * Reports true while the agent prop is present and its health is not dead. A missing agent, or one
 * that is not a Prop, gives false.
 */
using BELTENIX.Easter;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace NodeCanvas.Conditions
{
    [Name("Friendly Is Alive")]
    [Task.AgentType(typeof(Prop))]
    [Category("BELTENIX - AI")]
    public class FriendlyIsAlive : ConditionTask
    {
        public Prop Agent { get { return agent as Prop; } }

        protected override string info { get { return "Friendly is alive"; } }

        protected override bool OnCheck()
        {
            if (Agent == null)
            {
                return false;
            }

            if (Agent.Health.IsDead())
            {
                return false;
            }

            return true;
        }
    }
}
