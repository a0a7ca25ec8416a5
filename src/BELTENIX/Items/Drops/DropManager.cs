using System;
using UnityEngine;

namespace BELTENIX.Items.Drops
{
/// <summary>
/// Spawns the item prefab of each kind set in a drop mask.
/// </summary>
[Serializable]
public class DropManager
{
	public void DropFromMask(DropMask mask, Vector2 position)
	{
		if ((mask & DropMask.Coin) != 0)
		{
			Drop("Prefabs/Items/Money/Coin", position);
		}
		if ((mask & DropMask.Collectible) != 0)
		{
			Drop("Prefabs/Items/Collectibles/Collectible", position);
		}
	}

	private void Drop(string path, Vector2 position)
	{
		UnityEngine.Object.Instantiate(Resources.Load<Item>(path), position, Quaternion.identity);
	}
}
}
