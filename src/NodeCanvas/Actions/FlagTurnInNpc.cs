using NodeCanvas.Framework;
using BELTENIX.Items;
using BELTENIX.Quests;
using BELTENIX.World;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Actions
{
    [Category("BELTENIX - Quests")]
    [Description("Makes a certain NPC display the turn in symbol.")]
    [Name("Flag Turn In NPC")]
    public class FlagTurnInNpc : ActionTask
    {
        public WorldNpc Npc;

        protected override void OnExecute()
        {
            BELTENIX.Gameplay.Instance.Quests.TurnInNpc = this.Npc;

            EndAction(true);
        }
    }

}
#endif
