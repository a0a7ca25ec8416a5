using NodeCanvas.Variables;
using UnityEngine;
using BELTENIX;
using DG.Tweening;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.Actions
{
	[Name("Go To Door")]
	[Category("BELTENIX - Quests")]
	[Description("Go to door.")]
	public class GoToDoor : ActionTask
    {
        public DoorNode NextDoorNode;
        public BBBool WaitUntilDone = false;

        protected override void OnExecute()
        {
            Gameplay.Instance.Hero.TransitionState = Hero.TransitionType.Exiting;

            BeltenixGame.Instance.Transitions.FadeToColor(1).OnComplete(OnFadeDone);
        }
		
		private void OnFadeDone()
        {
            Gameplay.Instance.Navigator.ExitDoor(Gameplay.Instance.Hero, this.NextDoorNode);

            if (this.WaitUntilDone.value)
                Gameplay.Instance.Navigator.DoorExitFinished += OnDoorExitFinished;
            else
                EndAction(true);
        }

        private void OnDoorExitFinished()
        {
            Gameplay.Instance.Navigator.DoorExitFinished -= OnDoorExitFinished;

            EndAction(true);
        }

        protected override void OnStop()
        {
            if (Gameplay.Instance != null)
                Gameplay.Instance.Navigator.DoorExitFinished -= OnDoorExitFinished;
        }
    }
}
#endif
