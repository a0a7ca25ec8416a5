/*
 * Kinds of quest progress that QuestController.ReportProgress passes to its listeners.
 */
namespace BELTENIX.Quests
{
    public enum QuestEventType
    {
        ItemCollected,
        NpcInteracted
    }
}
