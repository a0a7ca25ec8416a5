using System;
using UnityEngine;

/// <summary>
/// The value --> Name mapping for the bitmask. Index corresponds to the bit, start at 0.
/// </summary>
public class BitMaskAttribute : PropertyAttribute
{
	/// <summary>
	/// The type that supplies the names for the bits.
	/// </summary>
	public Type propType;

	public BitMaskAttribute(Type aType)
	{
		propType = aType;
	}
}
