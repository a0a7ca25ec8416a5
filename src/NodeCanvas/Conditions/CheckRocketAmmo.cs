/*
 * Passes while the hero car's rocket ammo is at least the blackboard threshold. The comparison
 * includes equality, so with a threshold of 2, two rockets pass.
 */
using BELTENIX.Driving;
using NodeCanvas.Variables;
using UnityEngine;

namespace NodeCanvas.Conditions
{
    [Task.AgentType(typeof(HeroCar))]
    [Category("BELTENIX - AI")]
    [Name("Check Rocket Ammo")]
    [Description("Check to see if the given HeroCar has at least this much rocket ammo.")]
    public class CheckRocketAmmo : ConditionTask
    {
        public BBInt Threshold;
        public HeroCar Agent { get { return agent as HeroCar; } }

        protected override string info
        {
            get { return "Rocket Ammo >= " + Threshold.value; }
        }

        protected override bool OnCheck()
        {
            return Agent.RocketAmmo >= Threshold;
        }
    }
}
