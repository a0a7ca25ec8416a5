using NodeCanvas.Framework;
using BELTENIX.Items;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Actions
{
	[Category("BELTENIX - Quests")]
	[Name("Deliver Dolly")]
	[Description("Deliver the dolly.")]
	[AgentType (typeof (FollowHeroPlatform))]
	public class DeliverDolly : ActionTask 
	{
        public NodeCanvas.Variables.BBGameObject Location;

		protected override string info
		{
			get
			{
				return "Deliver Dolly";
			}
		}

		protected override void OnExecute ()
		{
			var agent = this.agent as FollowHeroPlatform;

			if (agent != null)
            {
                if (!this.Location.isNull)
                {
                    agent.ArriveAt(this.Location.value.transform.position);
                }
                else
                {
                    agent.Arrive();
                }
            }

			EndAction (true);
		}
	}
}
#endif
