#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.BehaviourTrees
{
	public class BeltenixDialogueTree : NodeCanvas.DialogueTrees.DialogueTree
	{
		protected override void OnGraphStarted ()
		{
            if (!this.isPaused)
			    BELTENIX.Gameplay.Instance.Hud.Dialogue.DialogueTreeStarted (this);

			base.OnGraphStarted ();
		}

		protected override void OnGraphStoped ()
		{
			base.OnGraphStoped ();

            BELTENIX.Gameplay.Instance.Hud.Dialogue.DialogueTreeEnded();
		}
	}
}

#endif
