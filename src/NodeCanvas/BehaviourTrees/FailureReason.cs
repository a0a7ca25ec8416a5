using NodeCanvas.Framework;
using NodeCanvas.Variables;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.BehaviourTrees
{
	[Name("Failure Reason")]
	[Category("BELTENIX - Quests")]
	[Description("If the decorated node returns failure, this node will set the quest failure reason to be displayed to the player in the QuestFailed UI overlay.")]
    public class FailureReason : BTDecorator
    {
        public BBString QuestFailureReasonKey;

        protected override void OnAwake()
        {
            base.OnAwake ();
        }

        protected override Status OnExecute(UnityEngine.Component agent, Blackboard blackboard)
		{
			if (decoratedConnection == null)
			{
				return Status.Resting;
			}

            BELTENIX.Gameplay.Instance.Quests.SetActiveStatus (QuestFailureReasonKey);

			this.status = decoratedConnection.Execute(agent, blackboard);
			
            if (this.status == Status.Failure)
            {
                BELTENIX.Gameplay.Instance.Quests.SetFailureStatus(QuestFailureReasonKey);
            }

            return status;
        }
    }

}
#endif
