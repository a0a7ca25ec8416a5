/*
 * Decorator that swaps the child's Success and Failure results and passes any other status, such
 * as Running, through unchanged. With no child it rests.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.BehaviourTrees
{
    [Category("Decorators")]
    [Name("Inverter")]
    [Description("Invert the decorated node. Success to Failure and Failure to Success.")]
    public class BTInverter : BTDecorator
    {
        protected override Status OnExecute()
        {
            if (decoratedConnection == null)
            {
                return Status.Resting;
            }

            // The child's raw status is kept in this node's status field, while the inverted value
            // is what gets returned.
            status = decoratedConnection.Execute();

            if (status == Status.Success)
            {
                return Status.Failure;
            }
            else if (status == Status.Failure)
            {
                return Status.Success;
            }
            
            return status;
        }
    }
}
