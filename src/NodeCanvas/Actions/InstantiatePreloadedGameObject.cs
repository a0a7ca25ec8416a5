using NodeCanvas.Variables;
using UnityEngine;
using PathologicalGames;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Actions
{
	[Category("GameObject")]
	[AgentType(typeof(Transform))]
	public class InstantiatePreloadedGameObject : ActionTask
	{
		SpawnPool spawnPool;

		public BBGameObject ClonePosition;
        public BBGameObject Parent;
        public BBGameObject SaveCloneAs = new BBGameObject { blackboardOnly = true };
        public BBString SpawnPoolName = new BBString { value = "NodeCanvas" };

		protected override string info
		{
			get { return "Instantiate Preloaded " + agentInfo + " at " + ClonePosition + " as " + SaveCloneAs; }
		}

		protected override void OnAwake()
		{
			if (this.spawnPool != null) 
				return;

			if (!PoolManager.Pools.TryGetValue (this.SpawnPoolName.value, out spawnPool))
            {
                spawnPool = PoolManager.Pools.Create (this.SpawnPoolName.value);
                spawnPool.dontDestroyOnLoad = true;
            }

			var prefabPool = new PrefabPool (this.agent.gameObject.transform);
			prefabPool.preloadAmount = 1;
			spawnPool.CreatePrefabPool (prefabPool);
		}

		protected override void OnExecute()
		{
			// Instantiate the game object at the saved clone position, using the cloned rotation
			GameObject instantiated = this.spawnPool.Spawn (this.agent.gameObject.transform, this.ClonePosition.value.transform.position, this.ClonePosition.value.transform.rotation).gameObject;

            if (this.Parent.value != null)
            {
                instantiated.transform.SetParent(this.Parent.value.transform);
            }

            instantiated.transform.localScale = Vector3.one;

            this.SaveCloneAs.value = instantiated;

			EndAction(true);
		}
	}

}
#endif
