using System;
using UnityEngine;

namespace BELTENIX.Items
{
/// <summary>
/// Marks a UnityGuid field as the id of an item whose prefab has the given component.
/// </summary>
public class ItemIDAttribute : PropertyAttribute
{
	public readonly Type ComponentType;

	public ItemIDAttribute(Type componentType)
	{
		ComponentType = componentType;
	}
}
}
