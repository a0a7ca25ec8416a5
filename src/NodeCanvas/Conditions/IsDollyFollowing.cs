using NodeCanvas.Framework;
using BELTENIX.Items;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Conditions
{
	[Category("BELTENIX - Quests")]
	[Name("Is Dolly Following")]
	[Description("Checks if the dolly is following the hero")]
	[AgentType (typeof (FollowHeroPlatform))]
    public class IsDollyFollowing : ConditionTask
    {
        protected override bool OnCheck()
		{
			var agent = this.agent as FollowHeroPlatform;

			if (agent != null)
			{
				return agent.CurrentState == FollowHeroPlatform.State.Following;
			}

            return false;
        }
    }

}
#endif
