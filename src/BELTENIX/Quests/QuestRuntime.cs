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
        public Quest Quest { get; private set; }
        public Inventory QuestKeepInventory { get; private set; }
        public Inventory QuestRemoveInventory { get; private set; }
        public Inventory ObjectiveInventory { get; private set; }

        public QuestRuntime(Quest quest)
        {
            Quest = quest;
            QuestKeepInventory = new Inventory();
            QuestRemoveInventory = new Inventory();
            ObjectiveInventory = new Inventory();
        }

        /// <summary>
        /// Stops the quest's tree and removes the quest. On success the promised rewards and the
        /// quest-keep items go to the permanent inventory; the quest inventories are then dropped and
        /// no quest is active.
        /// </summary>
        public void End(bool success)
        {
            Quest.GetComponent<BehaviourTree>().StopGraph();
            Object.Destroy(Quest.gameObject);

            if (success)
            {
                Inventory permanent = Gameplay.Instance.GetInventory(InventoryType.Permanent);
                permanent.Add(Quest.PromisedRewardsInventory);
                permanent.Add(QuestKeepInventory);
            }

            QuestController.ActiveQuest = null;
            QuestController.ActiveQuestRuntime = null;
        }
    }
}
