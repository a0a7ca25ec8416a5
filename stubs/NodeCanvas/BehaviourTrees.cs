// Stand-in for NodeCanvas' behaviour trees (no NodeCanvas here): the node bases, the leaves that run tasks, and the
// BehaviourTree component that ticks its root every frame.
using NodeCanvas.Framework;
using UnityEngine;

namespace NodeCanvas.BehaviourTrees
{
    public abstract class BTNodeBase : Node
    {
        public virtual int maxOutConnections { get { return 1; } }
    }

    /// <summary>A node with one child, through its first connection.</summary>
    public abstract class BTDecorator : BTNodeBase
    {
        protected Connection decoratedConnection { get { return outConnections.Count > 0 ? outConnections[0] : null; } }
    }

    public static class BTGuard
    {
        public enum GuardMode
        {
            ReturnFailure,
            WaitUntilReleased
        }
    }

    /// <summary>A leaf that runs an action task.</summary>
    public class BTAction : BTNodeBase
    {
        public ActionTask action;

        protected override Status OnExecute(Component agent, Blackboard blackboard) { return action.Execute(agent, blackboard); }

        protected override void OnReset() { action.ResetAction(); }
    }

    /// <summary>A leaf that checks a condition task: success or failure.</summary>
    public class BTCondition : BTNodeBase
    {
        public ConditionTask condition;

        protected override Status OnExecute(Component agent, Blackboard blackboard)
        {
            return condition.Check(agent, blackboard) ? Status.Success : Status.Failure;
        }
    }

    /// <summary>Starts its graph before its first Update, then ticks the root every frame; a root that ended is reset
    /// on the next frame, so it starts over.</summary>
    public class BehaviourTree : Graph
    {
        private void Start()
        {
            if (root != null) StartGraph();
        }

        private void Update()
        {
            if (!isRunning) return;
            if (root.status != Status.Running && root.status != Status.Resting) root.Reset();
            root.Execute(agent, blackboard);
        }

        /// <summary>A destroyed tree stops its graph, so its nodes rest and give back what they hold.</summary>
        private void OnDestroy()
        {
            if (isRunning) StopGraph();
        }
    }
}
