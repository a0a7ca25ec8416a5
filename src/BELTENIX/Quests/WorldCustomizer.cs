/*
 * Awake publishes the component as the static instance and builds the WorldObject-to-GameObject
 * lookup. Update then checks every channel's conditions again on each frame and sets which objects
 * are active, so objects follow quest changes without any explicit refresh call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELTENIX.World;
using UnityEngine;

namespace BELTENIX.Quests
{
    /// <summary>
    /// Switches the room's objects by quest state: in each channel, the objects of the first
    /// condition that is met are on and those of the other conditions off.
    /// </summary>
    public class WorldCustomizer : MonoBehaviour
    {
        [Serializable]
        public class Channel
        {
            public List<QuestCondition> Conditions = new List<QuestCondition>();
        }

        [Serializable]
        public class IndexEntry
        {
            public WorldObject WorldObject;
            public GameObject GameObject;
        }

        public static WorldCustomizer Instance { get; private set; }

        public List<Channel> Channels = new List<Channel>();
        public List<IndexEntry> WorldObjects = new List<IndexEntry>();

        public IDictionary<WorldObject, GameObject> WorldObjectIndex { get; private set; }

        private void Awake()
        {
            Instance = this;
            // ToDictionary throws on a duplicate or null WorldObject, so each entry must name a
            // distinct, set object.
            WorldObjectIndex = WorldObjects.ToDictionary(e => e.WorldObject, e => e.GameObject);
        }

        private void Update()
        {
            foreach (Channel channel in Channels)
            {
                // This is null when no condition is met, and then every object in the channel is
                // switched off.
                QuestCondition met = channel.Conditions.FirstOrDefault(c => c.IsRequirementMet());
                foreach (QuestCondition condition in channel.Conditions)
                {
                    // This skips destroyed or unset entries. An object listed under two conditions
                    // ends with the state of the later one: met on the first but listed on the
                    // second, it ends off.
                    foreach (GameObject obj in condition.Objects.Where(o => o != null))
                    {
                        obj.SetActive(condition == met);
                    }
                }
            }
        }
    }
}
