using NodeCanvas.Framework;
using BELTENIX.Items;
using UnityGuid = BELTENIX.UnityGuid;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Conditions
{
    [Category("BELTENIX - Quests")]
    [Name("Is Active Quest")]
    [Description("Checks if the current quest matches the parameter")]
    public class IsActiveQuest : ConditionTask
	{
		[ItemID (typeof (QuestItem))]
        public UnityGuid QuestID;

        protected override string info
		{
			get
			{
				var quest = ItemDatabase.Instance.GetItem(this.QuestID);
				return string.Format("Quest = {0}", quest == null ? "null" : quest.GameObject.name);
			}
		}

		protected override bool OnCheck()
		{
			if (BELTENIX.Quests.QuestController.ActiveQuest != null)
			{
                return BELTENIX.Quests.QuestController.ActiveQuest.GetComponent<Item> ().Data.ItemID == this.QuestID;
			}

            return !this.QuestID.IsValid();
		}
	}

}
#endif
