/*
 * Read-only view of an inventory's item counts, by item or id.
 */
namespace BELTENIX.Items
{
public interface IReadOnlyInventory
{
	int this[ItemData item] { get; }
	int this[UnityGuid itemID] { get; }
	bool Contains(Inventory other);
}
}
