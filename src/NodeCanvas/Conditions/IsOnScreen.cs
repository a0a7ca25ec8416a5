/*
 * Returns true when GameUtil reports the agent's Transform as seen by the main camera. The
 * visibility test itself lives entirely in that helper.
 */
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Conditions
{
    [Category("BELTENIX - AI")]
    [Name("Is On Screen")]
    [AgentType(typeof(Transform))]
    public class IsOnScreen : ConditionTask
    {

        public Transform Agent
        {
            get { return agent as Transform; }
        }

        protected override bool OnCheck()
        {
            return GameUtil.IsSeenByMainCamera(Agent);
        }
    }
}
