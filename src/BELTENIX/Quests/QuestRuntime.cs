using BELTENIX.Items;
using NodeCanvas.BehaviourTrees;
using UnityEngine;

namespace BELTENIX.Quests
{
    /// <summary>
    /// The state of the running quest: its quest inventories and the objective shown on the HUD.
    /// </summary>
    public class QuestRuntime
    {
        private readonly Quest quest;

        public readonly Inventory QuestKeepInventory = new Inventory();
        public readonly Inventory QuestRemoveInventory = new Inventory();
        public readonly Inventory ObjectiveInventory = new Inventory();

        public QuestRuntime(Quest quest)
        {
            this.quest = quest;
        }

        /// <summary>
        /// Stops the quest's tree and removes the quest. On success the promised rewards and the
        /// quest-keep items go to the permanent inventory; the quest inventories are then dropped and
        /// no quest is active.
        /// </summary>
        public void End(bool success)
        {
            quest.GetComponent<BehaviourTree>().StopGraph();
            Object.Destroy(quest.gameObject);

            if (success)
            {
                Inventory permanent = Gameplay.Instance.GetInventory(InventoryType.Permanent);
                permanent.Add(quest.PromisedRewardsInventory);
                permanent.Add(QuestKeepInventory);
            }

            QuestController.ActiveQuest = null;
            QuestController.ActiveQuestRuntime = null;
        }
    }
}
