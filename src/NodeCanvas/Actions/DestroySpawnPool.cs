using NodeCanvas.Variables;
using UnityEngine;
using System;
using PathologicalGames;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Actions
{
	[Category("GameObject")]
	public class DestroySpawnPool : ActionTask
	{
		SpawnPool spawnPool;

        public BBString SpawnPoolName = new BBString { value = "NodeCanvas" };

		protected override string info
		{
			get { return "Destroy Spawn Pool " + (SpawnPoolName.value != null ? SpawnPoolName.value : string.Empty); }
		}

		protected override void OnExecute()
		{
            if (PoolManager.Pools.TryGetValue(SpawnPoolName.value, out spawnPool))
            {
                spawnPool.dontDestroyOnLoad = false;
                UnityEngine.Object.Destroy(spawnPool.gameObject);
            }

			EndAction(true);
		}
	}
}
#endif
