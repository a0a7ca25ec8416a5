/*
 * One-shot action that can flag the pause button with a notification. It also replaces the quest
 * goal one-liner key when a new key is set, then ends with success.
 */
using BELTENIX;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
    [Name("Update Quest Goal")]
    [Category("BELTENIX - Quests")]
    [Description("Update the quest goal one-liner.")]
    public class UpdateQuestGoal : ActionTask
    {
        public BBString NewQuestGoalKey;
        public BBBool FlagPauseButton = true;

        protected override string info
        {
            get
            {
                return "Update Quest Goal" + (NewQuestGoalKey.value != null ? " - " + NewQuestGoalKey.value : string.Empty);
            }
        }

        protected override void OnExecute()
        {
            // The blackboard bool is used directly as the condition.
            if (FlagPauseButton)
            {
                Gameplay.Instance.Hud.PauseButton.SetNotification();
            }

            // Only null skips the update. An empty string still replaces the current goal key.
            if (NewQuestGoalKey.value != null)
            {
                Gameplay.Instance.Quests.GoalOneLinerKey = NewQuestGoalKey;
            }
            
            EndAction(true);
        }
    }
}
