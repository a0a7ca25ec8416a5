using NodeCanvas.Framework;
using BELTENIX.Items;
using System;
using UnityGuid = BELTENIX.UnityGuid;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Conditions
{
	[Description("Checks if the hero's inventory contains a given inventory.")]
	[Name("Inventory Contains")]
	[Category("BELTENIX - Quests")]
    public class InventoryContains : ConditionTask
    {
        public BELTENIX.InventoryType Type = BELTENIX.InventoryType.Merged;
        public Inventory Inventory = new Inventory();

        protected override bool OnCheck ()
		{
            IReadOnlyInventory heroInventory = BELTENIX.Gameplay.Instance.GetReadOnlyInventory(this.Type);

            if (heroInventory == null)
            {
                return false;
            }

            return heroInventory.Contains(this.Inventory);
		}
	}

}
#endif
