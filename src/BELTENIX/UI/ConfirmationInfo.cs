#pragma warning disable 1591
namespace BELTENIX.UI
{
	using System;

	/// <summary>
	/// What a confirmation or message popup shows; sent as the popup's user data. The
	/// ConfirmationPopup overlay pops with non-null data for YES and null for NO.
	/// </summary>
	[Serializable]
	public class ConfirmationInfo
	{
	}
}
#pragma warning restore 1591
