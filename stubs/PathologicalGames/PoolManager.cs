// Stand-in for PathologicalGames' PoolManager (not here): named SpawnPool components keep the instances of their
// prefabs; Spawn reuses an inactive one or makes a new one.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	/// <summary>The pools by the name of their object.</summary>
	public class SpawnPoolsDict
	{
		private readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		internal SpawnPoolsDict() { Engine.Resetting += pools.Clear; }

		public SpawnPool this[string poolName] { get { return pools[poolName]; } }

		public bool TryGetValue(string poolName, out SpawnPool pool) { return pools.TryGetValue(poolName, out pool); }

		/// <summary>A new object of that name with a SpawnPool on it.</summary>
		public SpawnPool Create(string poolName) { return new GameObject(poolName).AddComponent<SpawnPool>(); }

		internal void Add(SpawnPool pool) { pools[pool.name] = pool; }

		internal void Remove(SpawnPool pool)
		{
			if (pools.TryGetValue(pool.name, out SpawnPool known) && ReferenceEquals(known, pool)) pools.Remove(pool.name);
		}
	}

	/// <summary>Registers under its object's name while it lives; the instances it makes are its children.</summary>
	public class SpawnPool : MonoBehaviour
	{
		private readonly List<PrefabPool> prefabPools = new List<PrefabPool>();
		private bool keep;

		/// <summary>Set true, the pool and its instances survive scene loads.</summary>
		public bool dontDestroyOnLoad
		{
			get { return keep; }
			set
			{
				keep = value;
				if (value) DontDestroyOnLoad(gameObject);
			}
		}

		private void Awake() { PoolManager.Pools.Add(this); }

		private void OnDestroy() { PoolManager.Pools.Remove(this); }

		/// <summary>Makes the pool's preloadAmount of inactive instances up front; a prefab that has a pool keeps it.</summary>
		public void CreatePrefabPool(PrefabPool prefabPool)
		{
			if (prefabPools.Exists(p => p.prefab == prefabPool.prefab)) return;
			prefabPools.Add(prefabPool);
			for (int i = 0; i < prefabPool.preloadAmount; i++)
			{
				Make(prefabPool, prefabPool.prefab.position, prefabPool.prefab.rotation).gameObject.SetActive(false);
			}
		}

		public Transform Spawn(GameObject prefab, Vector3 pos, Quaternion rot) { return Spawn(prefab.transform, pos, rot); }

		/// <summary>An inactive instance of the prefab, else a new one, placed and activated.</summary>
		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			PrefabPool prefabPool = prefabPools.Find(p => p.prefab == prefab);
			if (prefabPool == null) CreatePrefabPool(prefabPool = new PrefabPool(prefab));
			Transform instance = prefabPool.instances.Find(t => t != null && !t.gameObject.activeSelf);
			if (instance == null) return Make(prefabPool, pos, rot);
			instance.position = pos;
			instance.rotation = rot;
			instance.gameObject.SetActive(true);
			return instance;
		}

		private Transform Make(PrefabPool prefabPool, Vector3 pos, Quaternion rot)
		{
			Transform instance = Instantiate(prefabPool.prefab, pos, rot);
			instance.SetParent(transform, true);
			prefabPool.instances.Add(instance);
			return instance;
		}
	}

	public class PrefabPool
	{
		internal readonly Transform prefab;
		internal readonly List<Transform> instances = new List<Transform>();

		public int preloadAmount = 1;

		public PrefabPool(Transform prefab) { this.prefab = prefab; }
	}
}
