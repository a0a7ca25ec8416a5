/*
 * One-shot action that sets the gameplay enemy target to the Entity on a blackboard object, then
 * ends with success.
 */
using BELTENIX;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
    [Name("Set Enemy Target")]
    [Category("BELTENIX - Quests")]
    [Description("Set the enemy target.")]
    public class SetEnemyTarget : ActionTask
    {
        public BBGameObject EnemyTarget;

        protected override string info
        {
            get
            {
                return "Set Enemy Target" + (!EnemyTarget.isNull ? " - " + EnemyTarget.value.name : string.Empty);
            }
        }

        protected override void OnExecute()
        {
            // A null variable clears the target. An object without an Entity also leaves it null.
            Gameplay.Instance.EnemyTarget = EnemyTarget.isNull ? null : EnemyTarget.value.GetComponent<Entity>();
            EndAction(true);
        }
    }
}
