/*
 * Copies a blackboard integer into the truck's TargetSlot and always succeeds immediately.
 */
using NodeCanvas.Variables;

namespace NodeCanvas.Actions
{
    [Name("Set Target Slot")]
    [Category("BELTENIX - Driving AI")]
    [Task.AgentType(typeof(BELTENIX.Driving.Truck))]
    public class SetTargetSlot : ActionTask
    {
        public BBInt Slot;

        public BELTENIX.Driving.Truck Truck { get { return agent as BELTENIX.Driving.Truck; } }

        protected override string info { get { return "Set Target Slot"; } }

        protected override void OnExecute()
        {
            // The BBInt converts implicitly to int here, and no range check is applied.
            Truck.TargetSlot = Slot;
            EndAction(true);
        }
    }
}
