/*
 * Payload for quest progress notifications: an event type and a key. QuestEventListener ends only
 * when both match its own fields.
 */
using NodeCanvas.Framework;

using UnityEngine;

namespace BELTENIX.Quests
{
    public class QuestProgressEventArgs
    {
        public QuestEventType QuestType;
        public string Key;

        public QuestProgressEventArgs(QuestEventType questType, string key)
        {
            this.QuestType = questType;
            this.Key = key;
        }
    }
}
