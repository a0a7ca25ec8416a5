namespace BELTENIX.Quests
{
    public enum QuestEventType
    {
        Custom,
        ItemCollected,
        NpcInteracted
    }
}
