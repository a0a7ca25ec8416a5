/*
 * Inspector data for one quest: title and goal text keys, promised rewards, a respawn door, and
 * flags for teleporting, start and end UI, and abort. It requires a QuestItem and a BehaviourTree
 * on the same object.
 */
using BELTENIX;
using BELTENIX.Items;
using BELTENIX.Items.Pickups;
using BELTENIX.UI;
using BELTENIX.Saves;
using BELTENIX.World;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Conditions;
using ParadoxNotion;
using UnityEngine;
using NodeCanvas.Actions;
using NodeCanvas.Framework;
using UnityEngine.Serialization;

namespace BELTENIX.Quests
{
    [RequireComponent(typeof(QuestItem))]
    [RequireComponent(typeof(BehaviourTree))]
    public class Quest : MonoBehaviour
    {
        public string TitleKey;
        public string GoalKey;

        public Inventory PromisedRewardsInventory = new Inventory();
        public DoorNode RespawnDoor;
        public bool TeleportOnAbort = false;

        /// <summary>
        /// FormerlySerializedAs keeps values saved under the older lowercase field names when
        /// loading. That is why the two renamed flags carry it.
        /// </summary>
        [FormerlySerializedAs("showStartPromptUI")]
        public bool ShowStartPromptUI = true;

        [FormerlySerializedAs("showEndUI")]
        public bool ShowEndUI = true;

        public bool TeleportOnObjectiveFailure = true;

        public bool AllowAbort = true;
    }
}
