/*
 * One-shot action that copies this action's Inventory into the active quest runtime's objective
 * inventory for the HUD. It needs an active quest.
 */
using BELTENIX.Items;
using BELTENIX.Quests;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
    [Name("Set Objective Inventory")]
    [Category("BELTENIX - Quests")]
    [Description("Set objective inventory for the HUD.")]
    public class SetObjectiveInventory : ActionTask
    {
        public Inventory Inventory = new Inventory();

        protected override string info
        {
            get
            {
                return "Set Objective Inventory";
            }
        }

        protected override void OnExecute()
        {
            // Assign hands the contents over rather than the Inventory object itself.
            QuestController.ActiveQuestRuntime.ObjectiveInventory.Assign(Inventory);

            EndAction(true);
        }
    }
}
