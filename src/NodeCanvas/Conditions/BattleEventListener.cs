using NodeCanvas.Variables;
using UnityEngine;
using BELTENIX.Battles;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Conditions
{
	[Category("BELTENIX - Quests")]
	[Name("Battle Condition")]
	[Description("Checks if a battle is in a specific state.")]
	public class BattleEventListener : ConditionTask
	{
        public BBGameObject Battle;
        public DefeatableState RequiredState  = DefeatableState.Defeated;

		protected override string info
		{
			get
			{
                return string.Format("Battle {0}", RequiredState.ToString());
			}
		}

		protected override bool OnCheck()
		{
            return Battle.isNull || Battle.value.GetComponent<BELTENIX.Battles.Battle>().State >= RequiredState;
		}
	}

}
#endif
