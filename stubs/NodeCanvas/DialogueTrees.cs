// Stand-in for NodeCanvas' dialogue trees (no NodeCanvas here): the tree enters its root node once, the nodes go on
// through their connections, and the last one stops the graph.
using NodeCanvas.Framework;
using UnityEngine;

namespace NodeCanvas.DialogueTrees
{
    public class DialogueTree : Graph
    {
        /// <summary>Nothing pauses a dialogue here.</summary>
        public bool isPaused { get { return false; } }

        protected override void OnGraphStarted() { root.Execute(agent, blackboard); }
    }

    public abstract class DLGNodeBase : Node
    {
        protected DialogueTree DLGTree { get { return (DialogueTree)graph; } }

        protected Component finalActor { get { return graph.agent; } }

        protected Blackboard finalBlackboard { get { return graph.blackboard; } }
    }
}
