/*
 * Passes the driving agent's WasShoved flag through as the condition result, so the condition
 * holds exactly when that flag is set at check time.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using BELTENIX.Driving;

namespace NodeCanvas.Conditions
{
    [Category("BELTENIX - AI")]
    [Name("Was Shoved")]
    [AgentType(typeof(DrivingGridNavigator))]
    public class WasShoved : ConditionTask
    {

        public DrivingGridNavigator Agent
        {
            get { return agent as DrivingGridNavigator; }
        }

        protected override string info
        {
            get
            {
                return "Was Shoved";
            }
        }

        protected override bool OnCheck()
        {
            return Agent.WasShoved;
        }
    }
}
