/*
 * Gives the boss agent the Transform of the GameObject in TeleportTarget and succeeds immediately.
 * TeleportTarget must hold an object at execution, though the info text copes with an empty one.
 */
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;
using BELTENIX;

namespace NodeCanvas.Actions
{
    [Name("Set Teleport Target")]
    [Category("BELTENIX - AI")]
    [AgentType(typeof(BossBoxMax))]
    public class SetTeleportTarget : ActionTask
    {

        public BBGameObject TeleportTarget;

        public BossBoxMax Agent
        {
            get { return agent as BossBoxMax; }
        }

        protected override string info
        {
            get
            {
                return "Set Teleport Target" + ((TeleportTarget.isNull) ? string.Empty : " - " + TeleportTarget.value.name);
            }
        }
        protected override void OnExecute()
        {
            Agent.TeleportTarget = TeleportTarget.value.transform;
            EndAction(true);
        }
    }
}
