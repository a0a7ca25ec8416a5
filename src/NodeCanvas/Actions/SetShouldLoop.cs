/*
 * Writes ShouldLoop into the looping section's DoLoop flag and succeeds at once. The info line
 * reads "Looping Section Will Loop" or "Looping Section Will Not Loop" to match.
 */
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;
using BELTENIX.Driving;

namespace NodeCanvas.Actions
{
    [Name("Set Section Should Loop")]
    [Category("BELTENIX - Quests")]
    [AgentType(typeof(SimpleLoopingSection))]
    public class SetShouldLoop : ActionTask
    {

        public BBBool ShouldLoop = true;

        public SimpleLoopingSection Agent
        {
            get { return agent as SimpleLoopingSection; }
        }

        protected override string info
        {
            get
            {
                return "Looping Section Will " + (ShouldLoop ? string.Empty : "Not ") + "Loop";
            }
        }
        protected override void OnExecute()
        {
            Agent.DoLoop = ShouldLoop;
            EndAction(true);
        }
    }
}
