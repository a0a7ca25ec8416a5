/*
 * Ends a battle from a quest graph by finding the Battle component on the bound GameObject,
 * calling EndBattle(true) if that component exists, then reporting success whether or not one was
 * found.
 */
using NodeCanvas.Variables;

using BELTENIX.Battles;

using BELTENIX;
namespace NodeCanvas.Actions
{
	[Category("BELTENIX - Quests")]
	[Name("End Battle")]
    [Description("Ends the given battle.")]
    public class EndBattle : ActionTask
    {
        public BBGameObject Battle;

		protected override string info
		{
			get
			{
                // The editor label adds the bound variable's name after a dash when it has one;
                // otherwise it shows only the title.
                return "End Battle" + (string.IsNullOrEmpty(this.Battle.dataName) ? string.Empty : " - " + this.Battle.dataName);
			}
		}

		protected override void OnExecute()
		{
            Battle battle = this.Battle.value.GetComponent<Battle>();
            
            if (battle != null)
            {
                battle.EndBattle(true);
            }

			EndAction(true);
		}
	}
}
