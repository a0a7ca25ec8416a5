/*
 * Switches an Entity agent into the state registered under StateKey and keeps the action running
 * until that state reports it is done or has exited. OnInit looks the state up and subscribes to
 * its events, and OnExecute requests the switch. The event handlers then end the action with
 * success or failure.
 */
using BELTENIX;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Actions
{
    [Name("Set State")]
    [Category("BELTENIX - AI")]
    [AgentType(typeof(Entity))]
    public class SetState : ActionTask
    {

        private IEntityState entityState;

        public string StateKey = "Idle";


        public Entity Agent
        {
            get { return agent as Entity; }
        }

        protected override string info
        {
            get
            {
                return "Set State" + (StateKey != null ? " - " + StateKey : string.Empty);
            }
        }

        protected override string OnInit()
        {
            // Handlers from an earlier init are removed first, so initialising again doesn't
            // subscribe twice.
            if (entityState != null)
            {
                entityState.OnDone -= State_OnDone;
                entityState.OnExited -= State_OnExited;
            }
            if (Agent.StatesByKey.TryGetValue(StateKey, out entityState))
            {
                entityState.OnDone += State_OnDone;
                entityState.OnExited += State_OnExited;
            }
            else
            {
                // A failed TryGetValue leaves entityState null, so the next init skips the
                // unsubscribe step. The returned message reports the missing key.
                return "State key '" + StateKey + "' doesn't exist on " + agent.name;
            }
            
            return null;
        }

        protected override void OnExecute()
        {
            // When the switch succeeds nothing ends here. The action stays running until
            // State_OnDone or State_OnExited fires.
            if (!Agent.SetState(StateKey))
            {
                EndAction(false);
            }
        }


        private void State_OnDone()
        {
            EndAction(true);
        }

        private void State_OnExited()
        {
            EndAction(false);
        }
    }
}
