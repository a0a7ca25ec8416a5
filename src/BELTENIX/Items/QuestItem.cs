namespace BELTENIX.Items
{
/// <summary>
/// The item that identifies a quest.
/// </summary>
public class QuestItem : Item
{
}
}
