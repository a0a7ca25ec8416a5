/*
 * Spawns a copy of the agent's GameObject from the "Enemies" pool at one of the child transforms
 * under PositionsParent. The spot is chosen at random among children that no existing Enemy stands
 * on. The new instance is saved to the blackboard, and when no free point exists the action logs
 * an error and fails.
 */
using System.Collections.Generic;
using BELTENIX;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Actions
{
    [Category("BELTENIX - AI")]
    [AgentType(typeof(Transform))]
    public class SpawnEnemies : ActionTask
    {
        public BBGameObject PositionsParent;
        public BBGameObject saveCloneAs = new BBGameObject() { blackboardOnly = true };
        public BBBool SpawnAnimation = false;

        protected override string info
        {
            get
            {
                return "Spawn " + agentInfo + ", no overlap";
            }
        }

        protected override void OnExecute()
        {
            
            Enemy[] list = GameObject.FindObjectsOfType<Enemy>();
            List<Transform> possibleSpawn = new List<Transform>();
            // Iterating a Transform visits only its direct children, so deeper descendants are
            // never spawn points.
            foreach (Transform p in PositionsParent.value.transform)
            {
                bool isGood = true;
                foreach (Enemy t in list)
                {
                    Vector2 val = (p.position.XY() - t.transform.position.XY());
                    // A point counts as occupied when any enemy is under 0.5 units away in XY. For
                    // example, an enemy at (2.3, 0.3) blocks a point at (2, 0), which is about
                    // 0.42 away.
                    if (val.magnitude < 0.5f)
                    {
                        isGood = false;
                        break;
                    }
                }
                if (isGood)
                    possibleSpawn.Add(p);
            }
            if (possibleSpawn.Count > 0 && agent.gameObject != null)
            {
                // The integer Range excludes its upper bound, so the index always falls inside the
                // list of free points.
                var newPos = possibleSpawn[UnityEngine.Random.Range(0, possibleSpawn.Count)].position;
                var spawnedClone = PathologicalGames.PoolManager.Pools["Enemies"].Spawn(agent.gameObject, newPos, Quaternion.identity);

                if (SpawnAnimation)
                {
                    var enemyScript = spawnedClone.gameObject.GetComponent<Enemy>();
                    enemyScript.Spawned = true;
                }
                // The clone goes to a blackboard-only variable, so later tasks can address the
                // spawned enemy.
                saveCloneAs.value = spawnedClone.gameObject;
                EndAction(true);
            }
            else
            {
                Debug.LogError("Failed to spawn enemy.");
                EndAction(false);
            }
        }
    }
}
