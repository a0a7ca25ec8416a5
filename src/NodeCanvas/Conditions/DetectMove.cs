using NodeCanvas.Variables;
using UnityEngine;
using BELTENIX.Battles;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Conditions
{
    [Description("Checks to see if the move handler is showing anything")]
    [Name("Detect Move")]
    [Category("BELTENIX - Quests")]
    public class DetectMove : ConditionTask
	{
		protected override bool OnCheck()
		{
			return BELTENIX.Gameplay.Instance.Hero.GetComponent<HeroMoveGestureHandler> ().Direction != Vector2.zero;
		}
	}
}
#endif
