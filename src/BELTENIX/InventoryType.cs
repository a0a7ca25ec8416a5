#pragma warning disable 1591
namespace BELTENIX
{
	/// <summary>
	/// Merged is the read-only union; QuestKeep and QuestRemove exist only while a quest runs.
	/// </summary>
	public enum InventoryType
	{
		Merged,
		Permanent,
		QuestKeep,
		QuestRemove
	}
}
#pragma warning restore 1591
