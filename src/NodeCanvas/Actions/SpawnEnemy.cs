/*
 * Spawns a copy of the agent's GameObject from the "Enemies" pool at Position, then stores the
 * clone on the blackboard and succeeds. If PolyNav2D reports the point invalid, the point is first
 * moved to the edge point PolyNav2D returns.
 */
using BELTENIX;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Actions
{
    [Category("BELTENIX - AI")]
    [AgentType(typeof(Transform))]
    public class SpawnEnemy : ActionTask
    {

        public BBVector2 Position;
        public BBGameObject saveCloneAs = new BBGameObject() { blackboardOnly = true };
        public BBBool SpawnAnimation = false;

        protected override string info
        {
            get
            {
                return "Spawn " + agentInfo;
            }
        }

        protected override void OnExecute()
        {
            var point = Position.value;
            // PolyNav2D.current must exist whenever this action runs.
            if (!PolyNav2D.current.PointIsValid(point))
            {
                point = PolyNav2D.current.GetCloserEdgePoint(point);
            }
            var spawnedClone = PathologicalGames.PoolManager.Pools["Enemies"].Spawn(agent.gameObject, point, Quaternion.identity);
            if (SpawnAnimation)
            {
                // With SpawnAnimation on, the clone must carry an Enemy component so that its
                // Spawned flag can be set.
                var enemyScript = spawnedClone.gameObject.GetComponent<Enemy>();
                enemyScript.Spawned = true;
            }
            saveCloneAs.value = spawnedClone.gameObject;
            EndAction(true);
        }
    }
}
