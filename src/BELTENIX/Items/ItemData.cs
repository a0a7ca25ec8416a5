using System;
using UnityEngine;

namespace BELTENIX.Items
{
/// <summary>
/// An item's identity. GameObject is the item's prefab, set by the ItemDatabase.
/// </summary>
public class ItemData : ScriptableObject
{
	public UnityGuid ItemID;

	[NonSerialized]
	public GameObject GameObject;
}
}
