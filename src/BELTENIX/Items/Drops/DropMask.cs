using System;

namespace BELTENIX.Items.Drops
{
/// <summary>
/// The kinds of item a defeated entity drops.
/// </summary>
[Flags]
public enum DropMask
{
	None = 0,
	Coin = 1,
	Collectible = 2
}
}
