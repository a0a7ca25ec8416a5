using NodeCanvas.Framework;
using NodeCanvas.Variables;
using BELTENIX;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Actions
{
	[Category("BELTENIX - Quests")]
	[Name("Hero Scripted Move")]
	[Description("Move the hero to the target.")]
	public class HeroScriptedMove : ActionTask
    {
		[RequiredField]
        public BBGameObject Target;
        public bool WaitUntilFinish = true;

        protected override void OnExecute()
        {
            if (!Target.isNull)
            {
                if (WaitUntilFinish)
                {
                    Gameplay.Instance.Hero.MoveTo(Target.value.transform.position, OnMoveDone);
                }
                else
                {
                    Gameplay.Instance.Hero.MoveTo(Target.value.transform.position, null);

					EndAction(true);
                }
            }
            else
            {
                UnityEngine.Debug.LogError("Hero move target is null.");

                EndAction(false);
            }
        }

		private void OnMoveDone()
        {
			EndAction(true);
		}
	}
}
#endif
