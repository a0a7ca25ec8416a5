/*
 * Decorator that runs its child only while a countdown lasts. Once the countdown hits zero it
 * resets the child and returns Success or Failure, per TimeOutStatus. The timer is refilled from
 * TimerLength when the graph starts and when this node resets. Each tick's remaining time is
 * mirrored to a blackboard float.
 */
using UnityEngine;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;

namespace NodeCanvas.BehaviourTrees
{
    [Category("Decorators")]
    [Name("Time Out")]
    [Description("The decorated node must return success before time runs out.")]
    public class BTTimeOut : BTDecorator
    {
        public enum TimeOutReturnStatus
        {
            ReturnFailure,
            ReturnSuccess
        }

        public TimeOutReturnStatus TimeOutStatus;
        [Variables.BlackboardOnly]
        public BBFloat TimeRemainingOutput;
        public BBFloat TimerLength = new BBFloat() { value = 5f };
        private float timeRemaining = 0f;

        private float TimeRemaining
        {
            get { return timeRemaining; }
            // Writing through this property keeps the blackboard copy in step. ResetTimer writes
            // only the field, so the blackboard shows the old value until the next tick.
            set { timeRemaining = TimeRemainingOutput.value = value; }
        }
        public override void OnGraphStarted() { ResetTimer(); }
        protected override void OnReset() { ResetTimer(); }

        protected override Status OnExecute(Component agent, Blackboard blackboard)
        {
            if (decoratedConnection == null)
            {
                return Status.Resting;
            }

            // Example: with TimerLength 5 at 60 ticks per second, the timer expires on roughly the
            // 300th tick, and the child does not run on that tick.
            TimeRemaining -= Time.deltaTime;
            if (TimeRemaining <= 0)
            {
                decoratedConnection.ResetConnection();
                // The time is clamped to zero, so every later tick before a reset returns the
                // time-out status again without running the child.
                TimeRemaining = 0;
                switch (TimeOutStatus)
                {
                    case TimeOutReturnStatus.ReturnSuccess: return Status.Success;
                    case TimeOutReturnStatus.ReturnFailure:
                    default: return Status.Failure;
                }
            }
            
            return decoratedConnection.Execute(agent, blackboard);
        }

        private void ResetTimer()
        {
            timeRemaining = TimerLength.value;
        }
    }
}
