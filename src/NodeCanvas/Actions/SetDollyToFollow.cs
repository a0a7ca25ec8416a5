/*
 * One-shot action that tells the agent dolly to start following the hero. It ends with success, or
 * with failure when the agent is not a FollowHeroPlatform.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
    [Name("Set Dolly To Follow")]
    [Category("BELTENIX - Quests")]
    [Description("Force the dolly to follow the hero.")]
    [AgentType(typeof(FollowHeroPlatform))]
    public class SetDollyToFollow : ActionTask
    {
        protected override string info
        {
            get
            {
                return "Set Dolly To Follow";
            }
        }

        protected override void OnExecute()
        {
            var dolly = this.agent as FollowHeroPlatform;
            if (dolly != null)
            {
                dolly.StartFollowing();
                EndAction(true);
            }
            else
            {
                // Reporting failure lets the tree branch on a missing or wrong agent.
                EndAction(false);
            }
        }
    }
}
