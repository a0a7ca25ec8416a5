/*
 * Action that waits for a matching quest progress event. It subscribes to the quest system when
 * executed and unsubscribes when stopped. It ends with success once an event arrives whose type
 * and key both equal its own.
 */
using BELTENIX;
using BELTENIX.Quests;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
    [Name("Quest Event Listener")]
    [Category("BELTENIX - Quests")]
    [Description("Waits until a specific quest event occurs.")]
    public class QuestEventListener : ActionTask
    {
        public QuestEventType QuestEventType;
        public string Key;

        protected override string info
        {
            get
            {
                return string.Format("{0} {1}", QuestEventType, Key);
            }
        }

        protected override void OnExecute()
        {
            Gameplay.Instance.Quests.OnProgress += Quests_OnProgress;
        }

        /// <summary>
        /// OnStop runs both after EndAction and on interruption. Removing the handler here stops
        /// later events from reaching a finished action.
        /// </summary>
        protected override void OnStop()
        {
            Gameplay.Instance.Quests.OnProgress -= Quests_OnProgress;
        }

        private void Quests_OnProgress(object sender, QuestProgressEventArgs eventArgs)
        {
            // The key comparison is an exact, case-sensitive string match. Null event args are
            // ignored.
            if (eventArgs != null && eventArgs.QuestType == this.QuestEventType && eventArgs.Key == this.Key)
            {
                EndAction(true);
            }
        }
    }
}
