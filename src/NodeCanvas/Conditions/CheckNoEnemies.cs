using BELTENIX;
using NodeCanvas.Variables;
using UnityEngine;
using BELTENIX.Battles;
using System.Linq;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Conditions
{
	[Category("BELTENIX - Quests")]
	[Name("Check No Enemies")]
	[Description("Checks if there is any living enemies in the current room.")]
	public class CheckNoEnemies : ConditionTask
	{
		protected override string info
		{
			get
			{
				return "No Enemies in Current Room";
			}
		}

		protected override bool OnCheck()
		{
            return Object.FindObjectsOfType<Enemy>().Count(e => e.Health.Value > 0) == 0;
		}
	}
}
#endif
