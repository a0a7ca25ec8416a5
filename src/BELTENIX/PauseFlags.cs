/*
 * Bit flags naming the pause groups an entry covers; All sets every bit.
 */
#pragma warning disable 1591
namespace BELTENIX
{
	using System;

	[Flags]
	public enum PauseFlags
	{
		World = 1,
		Comic = 2,
		All = ~0
	}
}
#pragma warning restore 1591
