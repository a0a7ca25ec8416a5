/*
 * A serializable rule answered by IsRequirementMet. It can match the active quest's item ID
 * against ItemOrQuestID, require a count above zero of that item, or pass always (Else). Invert
 * flips whatever the chosen case returns. Unity does not serialize HashSet, so Objects is copied
 * to and from the serialized objectList in the serialization callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using BELTENIX;
using BELTENIX.Items;
using BELTENIX.Saves;

namespace BELTENIX.Quests
{
    [Serializable]
    public class QuestCondition : ISerializationCallbackReceiver
    {
        public enum ConditionType
        {
            CurrentQuestIs,
            InventoryContains,
            Else
        }

        public ConditionType Requirement;
        public bool Invert;
        public UnityGuid ItemOrQuestID;
        [SerializeField]
        private List<GameObject> objectList;
        public HashSet<GameObject> Objects = new HashSet<GameObject>();

        public bool IsRequirementMet()
        {
            bool requirementMet;

            switch (Requirement)
            {
                case ConditionType.CurrentQuestIs:

                    bool currentQuestMatches;

                    if (QuestController.ActiveQuest != null)
                    {
                        currentQuestMatches = QuestController.ActiveQuest.GetComponent<Items.Item>().Data.ItemID == ItemOrQuestID;
                    }
                    else
                    {
                        // With no active quest, the condition matches only when ItemOrQuestID is
                        // invalid. An unset ID therefore stands for "no quest running".
                        currentQuestMatches = !ItemOrQuestID.IsValid();
                    }

                    requirementMet = currentQuestMatches;

                    break;

                case ConditionType.InventoryContains:

                    // An invalid ID counts as not owned. With Invert set, it therefore yields
                    // true.
                    if (!ItemOrQuestID.IsValid())
                    {
                        requirementMet = false;
                        break;
                    }

                    int itemCount = 0;

                    // Outside gameplay, counts come from the hero inventory in save slot 1; an empty
                    // slot counts none.
                    if (Gameplay.Instance == null)
                    {
                        // Index 0 is save slot 1. If the slot is empty, an error is logged and the
                        // count stays 0.
                        if (SaveSystem.Instance.SaveProfiles[0] == null)
                        {
                            Debug.LogError("Need a valid savefile in slot 1.");
                        }
                        else
                        {
                            itemCount = SaveSystem.Instance.SaveProfiles[0].HeroProfile.Inventory[ItemOrQuestID];
                        }
                    }
                    else
                    {
                        itemCount = Gameplay.Instance.MergedInventory[ItemOrQuestID];
                    }

                    requirementMet = itemCount > 0;

                    break;

                case ConditionType.Else:
                default:

                    requirementMet = true;

                    break;
            }

            // Invert is applied after every case, so an inverted Else always returns false.
            return Invert ? !requirementMet : requirementMet;
        }

        #region ISerializationCallbackReceiver
        public void OnAfterDeserialize()
        {
            // Clearing first keeps entries from an earlier load out. The HashSet drops any
            // duplicates from the list.
            Objects.Clear();

            foreach (var obj in objectList)
            {
                Objects.Add(obj);
            }

            // The list is only a transfer buffer. OnBeforeSerialize rebuilds it from Objects on
            // every save.
            objectList = null;
        }

        public void OnBeforeSerialize()
        {
            objectList = Objects.ToList();
        }
        #endregion
    }
}
