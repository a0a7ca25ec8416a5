/*
 * Overwrites the steering agent's MaxSpeed with NewMax and succeeds immediately.
 */
using BELTENIX.Steering;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
    [Name("Set Max Speed")]
    [Category("BELTENIX - AI")]
    [AgentType(typeof(SteeringAgent))]
    public class SetMaxSpeed : ActionTask
    {

        public BBFloat NewMax = 10f;


        public SteeringAgent Agent
        {
            get { return agent as SteeringAgent; }
        }

        protected override string info
        {
            get
            {
                // Shown with two decimals, so the default of 10 reads "Set Max Speed - 10.00".
                return "Set Max Speed - " + NewMax.value.ToString("0.00");
            }
        }
        protected override void OnExecute()
        {
            Agent.MaxSpeed = NewMax;
            EndAction(true);
        }
    }
}
