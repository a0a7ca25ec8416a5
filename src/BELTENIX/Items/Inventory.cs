using System;
using System.Collections.Generic;
using System.Linq;

namespace BELTENIX.Items
{
/// <summary>
/// Item counts by item id. Unity does not serialize dictionaries, so the counts are a list;
/// an absent item counts 0.
/// </summary>
[Serializable]
public class Inventory : IReadOnlyInventory
{
	[Serializable]
	public struct Entry
	{
		public UnityGuid ItemID;
		public int Count;
	}

	public List<Entry> Entries = new List<Entry>();

	public IEnumerable<KeyValuePair<ItemData, int>> Items
	{
		get { return Entries.Select(e => new KeyValuePair<ItemData, int>(ItemDatabase.Instance.GetItem(e.ItemID), e.Count)); }
	}

	public int this[ItemData item]
	{
		get { return this[item.ItemID]; }
		set { this[item.ItemID] = value; }
	}

	public int this[UnityGuid itemID]
	{
		get
		{
			int i = Entries.FindIndex(e => e.ItemID == itemID);
			return i < 0 ? 0 : Entries[i].Count;
		}
		set
		{
			Entries.RemoveAll(e => e.ItemID == itemID);
			if (value != 0)
			{
				Entries.Add(new Entry { ItemID = itemID, Count = value });
			}
		}
	}

	public void Add(Inventory other)
	{
		foreach (Entry e in other.Entries.ToList())
		{
			this[e.ItemID] += e.Count;
		}
	}

	/// <summary>
	/// Takes all of other's counts, or nothing when any count is short.
	/// </summary>
	public bool Subtract(Inventory other)
	{
		if (!Contains(other))
		{
			return false;
		}
		foreach (Entry e in other.Entries.ToList())
		{
			this[e.ItemID] -= e.Count;
		}
		return true;
	}

	public void Assign(Inventory other)
	{
		Entries = new List<Entry>(other.Entries);
	}

	public bool Contains(Inventory other)
	{
		return other.Entries.All(e => this[e.ItemID] >= e.Count);
	}
}
}
