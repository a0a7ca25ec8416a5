/*
 * One-shot action that asks the Battle component on a blackboard object to begin. It ends with
 * success right away, without waiting for the battle to finish.
 */
using BELTENIX.Battles;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
    [Name("Start Battle")]
    [Category("BELTENIX - Quests")]
    [Description("Starts the given battle.")]
    public class StartBattle : ActionTask
    {
        public BBGameObject Battle;

        protected override string info
        {
            get
            {
                // The label uses the variable's name, not the battle object's name.
                return "Start Battle" + (string.IsNullOrEmpty(Battle.dataName) ? string.Empty : " - " + Battle.dataName);
            }
        }

        protected override void OnExecute()
        {
            // An object without a Battle component is skipped silently.
            var battleObject = Battle.value.GetComponent<Battle>();
            if (battleObject != null)
            {
                battleObject.TryBeginBattle();
            }

            EndAction(true);
        }
    }
}
