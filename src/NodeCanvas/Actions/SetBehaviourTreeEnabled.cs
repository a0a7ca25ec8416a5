using BELTENIX;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Actions
{
    [Name("Set Behaviour Tree Enabled")]
    [Category("BELTENIX - AI")]
    [AgentType(typeof(Enemy))]
    public class SetBehaviourTreeEnabled : ActionTask
    {

        public BBBool Enabled;

        protected override string info
        {
            get
            {
                return "Set Behaviour Tree Enabled=' " + Enabled.ToString() + "'";
            }
        }
        /// <summary>
        /// The flag is written on the enemy and the action succeeds at once.
        /// </summary>
        protected override void OnExecute()
        {
            (agent as Enemy).IsBehaviourTreeEnabled = Enabled;
            EndAction(true);
        }
    }
}
