/*
 * Action that plays an animation on the agent's Animator by clip name. If WaitUntilDone is set, it
 * ends after the clip's length scaled by the animator speed. Otherwise it ends right after
 * starting playback.
 */
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
    [Category("BELTENIX - Quests")]
    [Name("Play Animation")]
    [Description("Play an animation.")]
    [AgentType(typeof(Animator))]
    public class PlayAnimation : ActionTask
    {
        public AnimationClip Animation;
        public bool WaitUntilDone = true;
        
        private Animator animator
        {
            get { return (Animator)agent; }
        }

        protected override string info
        {
            get
            {
                return "Play Animation" + (Animation != null ? " - " + Animation.name : string.Empty);
            }
        }

        protected override void OnExecute()
        {
            // Play takes a state name, so the Animator needs a state with the clip's name.
            animator.Play(Animation.name);

            if (!WaitUntilDone)
            {
                EndAction(true);
            }
        }

        protected override void OnUpdate()
        {
            // The duration is length divided by speed. For example, a 2 s clip at speed 2 ends
            // after 1 s of elapsed time.
            if (WaitUntilDone && elapsedTime >= Animation.length / animator.speed)
            {
                EndAction(true);
            }
        }
    }
}
