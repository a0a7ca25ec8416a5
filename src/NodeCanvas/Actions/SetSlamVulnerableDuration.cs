/*
 * Sets the boss agent's SlamVulnerableDuration from NewDuration and succeeds in the same call. The
 * agent must be a BossDarrell for the cast to give a usable reference.
 */
using BELTENIX;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
    [Name("Set Slam Vulnerable Duration")]
    [Category("BELTENIX - AI")]
    [AgentType(typeof(BossDarrell))]
    public class SetSlamVulnerableDuration : ActionTask
    {

        public BBFloat NewDuration = 1f;

        public BossDarrell Agent
        {
            get { return agent as BossDarrell; }
        }

        protected override string info
        {
            get
            {
                // Shown with two decimals, so the default of 1 reads "1.00".
                return "Set Slam Vulnerable Duration - " + NewDuration.value.ToString("0.00");
            }
        }
        protected override void OnExecute()
        {
            Agent.SlamVulnerableDuration = NewDuration;
            EndAction(true);
        }
    }
}
