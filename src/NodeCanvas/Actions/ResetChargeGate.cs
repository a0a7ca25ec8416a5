/*
 * One-shot action that empties the ChargeGate on the blackboard object. It does nothing when the
 * variable is null or the object has no ChargeGate, and ends with success in every case.
 */
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
    [Name("Reset Charge Gate")]
    [Category("BELTENIX - Quests")]
    [Description("Resets a charge gate to empty.")]
    public class ResetChargeGate : ActionTask
    {
        public BBGameObject ChargeGate;

        protected override string info
        {
            get
            {
                // dataName is the blackboard variable's name, shown in the graph label.
                return "Reset Charge Gate" + (!ChargeGate.isNull ? " - " + ChargeGate.dataName : string.Empty);
            }
        }

        protected override void OnExecute()
        {
            if (!ChargeGate.isNull)
            {
                var chargeGateComponent = ChargeGate.value.GetComponent<ChargeGate>();
                if (chargeGateComponent != null)
                {
                    chargeGateComponent.Empty();
                }
            }
            
            EndAction(true);
        }
    }
}
