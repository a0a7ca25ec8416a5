using NodeCanvas.Framework;
using BELTENIX.Items;
using System;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Actions
{
	[Category("BELTENIX - Quests")]
	[Name("Modify Inventory")]
    [Description("Add or subtract a given inventory from the hero's inventory.")]
    public class ModifyInventory : ActionTask 
	{
		public enum ModifyMode
		{
			Add,
            Subtract
		}

        public ModifyMode Mode;
		public BELTENIX.InventoryType Type = BELTENIX.InventoryType.QuestRemove;
		public Inventory Inventory = new Inventory();

		protected override string info
		{
			get
			{
				return "Modify Inventory - " + this.Mode.ToString ();
			}
		}

        protected override void OnExecute ()
		{
            Inventory heroInventory = BELTENIX.Gameplay.Instance.GetInventory(Type);

            if (heroInventory == null)
            {
                EndAction(false);
                return;
            }

			if (Mode == ModifyMode.Add)
			{
                heroInventory.Add (this.Inventory);
                EndAction (true);
			}
			else if (Mode == ModifyMode.Subtract)
			{
                bool success = heroInventory.Subtract(this.Inventory);

                EndAction(success);
            }
		}
	}

}
#endif
