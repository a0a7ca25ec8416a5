using NodeCanvas.Framework;
using BELTENIX.Items;
using BELTENIX.Quests;
using BELTENIX.World;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Actions
{
    [Category("BELTENIX - Quests")]
    [Description("Makes a certain NPC display the event symbol.")]
    [Name("Flag Event NPC")]
    public class FlagEventNpc : ActionTask
    {
        public WorldNpc Npc;

        protected override void OnExecute()
        {
            BELTENIX.Gameplay.Instance.Quests.EventNpcs.Add (this.Npc);

            QuestController.UpdateOverheadSymbols();

            EndAction(true);
        }
    }

}
#endif
