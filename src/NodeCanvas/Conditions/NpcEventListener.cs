/*
 * Condition for behaviour trees that reports success when the hero interacts with Npc. It
 * subscribes to the NPC's interaction event in OnInit and unsubscribes in OnDestroy. A normal
 * check always fails.
 */
using BELTENIX;
using BELTENIX.World;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Conditions
{
    [Category("BELTENIX - Quests")]
    [Description("Returns success when NPC is spoken to.")]
    [Name("NPC Events")]
    public class NpcEventListener : ConditionTask
    {
        [RequiredField]
        public WorldNpc Npc;

        protected override string info
        {
            get
            {
                return string.Format("Talk to {0}", Npc == null ? "null" : Npc.name);
            }
        }

        protected override string OnInit()
        {
            // Npc must be set, which RequiredField asks for in the editor, or this subscription
            // throws.
            Npc.HeroInteracted += Npc_HeroInteracted;
            return base.OnInit();
        }

        protected void OnDestroy()
        {
            Npc.HeroInteracted -= Npc_HeroInteracted;
        }

        protected override bool OnCheck()
        {
            // Polling never passes, so the only true result comes from the event handler below.
            return false;
        }

        private void Npc_HeroInteracted(Hero obj)
        {
            // YieldReturn pushes a true result from the event, outside the normal check.
            YieldReturn(true);
        }
    }
}
