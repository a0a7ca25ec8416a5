/*
 * Singleton asset, loaded lazily from Resources, that finds item data by id in its Item list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BELTENIX.Items
{
/// <summary>
/// Every item prefab, loaded from Resources/ItemDatabase on first use.
/// </summary>
public class ItemDatabase : ScriptableObject
{
	private static ItemDatabase instance;

	public List<Item> Items = new List<Item>();

	public static ItemDatabase Instance
	{
		get
		{
			if (instance == null)
			{
				instance = Resources.Load<ItemDatabase>("ItemDatabase");
			}
			return instance;
		}
	}

	/// <summary>
	/// Linear search that also writes the found Item's game object into its data, so GameObject is
	/// set only after a lookup; unknown ids return null.
	/// </summary>
	public ItemData GetItem(UnityGuid itemID)
	{
		foreach (Item item in Items)
		{
			if (item.Data.ItemID == itemID)
			{
				item.Data.GameObject = item.gameObject;
				return item.Data;
			}
		}
		return null;
	}
}
}
