#pragma warning disable 1591
namespace BELTENIX
{
	using System;

	/// <summary>
	/// One behaviour state of an Entity.
	/// </summary>
	public interface IEntityState
	{
		/// <summary>
		/// The state ran to its end.
		/// </summary>
		event Action OnDone;

		/// <summary>
		/// The state was left before its end.
		/// </summary>
		event Action OnExited;
	}
}
#pragma warning restore 1591
