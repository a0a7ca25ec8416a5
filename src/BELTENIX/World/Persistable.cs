using BELTENIX.Items;
using UnityEngine;

namespace BELTENIX.World
{
/// <summary>
/// A world object that stays gone once collected: its id is counted in the permanent
/// inventory, and it removes itself when the id is already there.
/// </summary>
public class Persistable : MonoBehaviour
{
	public UnityGuid ItemID;

	private void Start()
	{
		if (Gameplay.Instance.MergedInventory[ItemID] > 0)
		{
			Destroy(gameObject);
		}
	}

	public void PersistToInventory()
	{
		Gameplay.Instance.GetInventory(InventoryType.Permanent)[ItemID]++;
	}
}
}
