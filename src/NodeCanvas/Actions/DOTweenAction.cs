/*
 * Base for node actions that play one DOTween tween. Subclasses build the tween in PrepareTween,
 * and OnExecute wraps it in a sequence with an optional leading delay. The action then either ends
 * at once or waits for the sequence to complete.
 */
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using DG.Tweening;
using NodeCanvas.Variables;

namespace NodeCanvas.Actions
{
    [Category("BELTENIX - Comics")]
    public abstract class DOTweenAction : ActionTask
    {

        public BBFloat Length = 1f;
        public BBFloat Delay = 0f;
        public Ease Ease = Ease.Linear;
        public bool WaitUntilDone = true;

        public bool DestroyOnDone;

        protected abstract Tween PrepareTween();

        protected sealed override void OnExecute()
        {
            // The sequence is held paused while the delay and tween are appended, so nothing runs
            // until the Play call at the end.
            var s = DOTween.Sequence();
            s.Pause();

            if (Delay > 0)
                s.AppendInterval(Delay);

            s.Append(PrepareTween());

            // OnSequenceDone, and any override of it, runs only in the waiting mode. With
            // WaitUntilDone false the action succeeds immediately while the tween keeps playing.
            if (WaitUntilDone)
                s.OnComplete(OnSequenceDone);
            else
                EndAction(true);

            s.Play();
        }

        protected virtual void OnSequenceDone()
        {
            EndAction(true);
        }
    }
}
