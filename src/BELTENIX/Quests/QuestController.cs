using System;
using System.Collections.Generic;
using BELTENIX.World;
using UnityEngine;

namespace BELTENIX.Quests
{
    /// <summary>
    /// Gameplay's quest state. One quest runs at a time: StartQuest clones the quest prefab, whose
    /// behaviour tree then runs until QuestRuntime.End.
    /// </summary>
    public class QuestController : MonoBehaviour
    {
        public static Quest ActiveQuest { get; internal set; }
        public static QuestRuntime ActiveQuestRuntime { get; internal set; }

        public event Action<object, QuestProgressEventArgs> OnProgress;

        public readonly ICollection<WorldNpc> EventNpcs = new HashSet<WorldNpc>();

        public WorldNpc TurnInNpc
        {
            get { return turnInNpc; }
            set
            {
                turnInNpc = value;
                UpdateOverheadSymbols();
            }
        }

        public string GoalOneLinerKey { get; set; }
        public string ActiveStatusKey { get; private set; }
        public string FailureStatusKey { get; private set; }

        private WorldNpc turnInNpc;

        public static void StartQuest(Quest questPrefab)
        {
            ActiveQuest = Instantiate(questPrefab);
            ActiveQuest.gameObject.SetActive(true);
            ActiveQuestRuntime = new QuestRuntime(ActiveQuest);
        }

        /// <summary>
        /// Shows the event symbol over the flagged NPCs and the turn-in symbol over TurnInNpc, also on
        /// NPCs that the world customizer has switched off.
        /// </summary>
        public static void UpdateOverheadSymbols()
        {
            QuestController quests = Gameplay.Instance.Quests;
            foreach (WorldNpc npc in SceneUtil.FindWorldCustomizerObjectsOfType<WorldNpc>())
            {
                npc.EventSymbol.SetActive(quests.EventNpcs.Contains(npc));
                npc.TurnInSymbol.SetActive(npc == quests.TurnInNpc);
            }
        }

        public void ReportProgress(QuestEventType type, string key)
        {
            if (OnProgress != null)
            {
                OnProgress(this, new QuestProgressEventArgs(type, key));
            }
        }

        public void SetActiveStatus(string key)
        {
            ActiveStatusKey = key;
        }

        public void SetFailureStatus(string key)
        {
            FailureStatusKey = key;
        }
    }
}
