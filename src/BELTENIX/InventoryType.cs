#pragma warning disable 1591
namespace BELTENIX
{
	/// <summary>
	/// Merged is the read-only union; QuestKeep and QuestRemove exist only while a quest runs. Permanent
	/// comes first, so a pickup's default is the hero's own inventory.
	/// </summary>
	public enum InventoryType
	{
		Permanent,
		QuestKeep,
		QuestRemove,
		Merged
	}
}
#pragma warning restore 1591
