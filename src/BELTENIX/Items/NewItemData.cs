namespace BELTENIX.Items
{
/// <summary>
/// An item announced by the new-item panel the first time it is picked up.
/// </summary>
public class NewItemData : ItemData
{
	public NewItemInfo Info = new NewItemInfo();

	public NewItemInfo GetNewItemInfo()
	{
		return Info;
	}
}
}
