using NodeCanvas.Framework;
using BELTENIX;
using UnityEngine;

#if NODE_CANVAS_INSTALLED
namespace NodeCanvas.BehaviourTrees
{
	[Category("BELTENIX - Quests")]
	[Description("A node with one or two children. The left child is the setup node which is run every time a level is loaded. " +
				 "The right child is the logic node which is run if the setup succeeds. If only a single child is provided, it is the logic node. " + 
				 "Returns Success is the logic returned success. Returns Failure if the logic returned failure. " + 
				 "Returns Running if the setup node failed and waits until the next level load.")]
	[Name("Level Logic")]
    public class LevelLogicNode : BTNodeBase
    {
        public override int maxOutConnections
        {
            get { return 2; }
        }

		protected Connection setupConnection
		{
			get { return (this.outConnections.Count == 2 ? this.outConnections[0] : null); }
		}

		protected Connection logicConnection
        {
			get { return (this.outConnections.Count == 1 ? this.outConnections[0] : (this.outConnections.Count == 2 ? this.outConnections[1] : null)) ; }
        }

        protected Node setupNode
        {
			get { return this.outConnections.Count == 2 ? this.outConnections[0].targetNode : null; }
        }

		protected Node logicNode
        {
			get { return this.outConnections.Count == 1 ? this.outConnections[0].targetNode : (this.outConnections.Count == 2 ? this.outConnections[1].targetNode : null); }
        }

        protected override void OnAwake()
        {
            base.OnAwake();

			BELTENIX.Gameplay.Instance.Navigator.RoomLoadStarted += this.RoomLoadStarted;
			BELTENIX.Gameplay.Instance.Navigator.RoomLoadFinished += this.RoomLoadFinished;
		}

		protected virtual void OnDestroy()
        {
			BELTENIX.Gameplay.Instance.Navigator.RoomLoadStarted -= this.RoomLoadStarted;
			BELTENIX.Gameplay.Instance.Navigator.RoomLoadFinished -= this.RoomLoadFinished;
		}

		protected override Status OnExecute(Component agent, Blackboard blackboard)
		{
			if (this.logicNode == null)
                return Status.Resting;

			if (this.loading)
			{
				return Status.Running;
            }

            if (this.setupConnection == null)
            {
                return this.logicConnection.Execute ();
            }

			if (this.setupConnection.connectionStatus == Status.Resting || this.setupConnection.connectionStatus == Status.Running)
			{
				this.setupConnection.Execute();
			}

			if (this.setupConnection.connectionStatus == Status.Success)
			{
				return this.logicConnection.Execute();
			}

			return Status.Running;
		}

		private bool loading = false;

		private void RoomLoadStarted(RoomNode oldRoomNode, RoomNode newRoomNode)
		{
			this.loading = true;
		}

		private void RoomLoadFinished(RoomNode oldRoomNode, RoomNode newRoomNode)
		{
			this.loading = false;

			if (this.logicConnection != null)
            {
				this.logicConnection.ResetConnection();
			}

			if (this.setupConnection != null)
            {
				this.setupConnection.ResetConnection();
			}
		}
    }
}

#endif
