/*
 * Decorator that lets an enemy's child branch run only after the enemy gets RequiredTokens from
 * its token holder, and keeps those tokens until this node resets. Without a holder the child runs
 * unconditionally. When the request is refused the node fails or waits, as GuardMode chooses, and
 * a granted request also makes the enemy taunt.
 */
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.BehaviourTrees
{
    [Category("BELTENIX - AI")]
    [Name("Request Attack Token")]
    [Description("Protect the decorated child from running until this agent can acquire an attack token from the battle.")]
    public class RequestAttackToken : BTDecorator
    {
        public BTGuard.GuardMode GuardMode;
        public int RequiredTokens = 1;

        private bool tokensAcquired = false;
        private BELTENIX.Enemy enemy;

        protected override Status OnExecute(Component agent, Blackboard blackboard)
        {
            if (decoratedConnection == null)
            {
                return Status.Resting;
            }

            // The enemy is looked up every tick and cached, so OnReset can release tokens through
            // the same enemy.
            enemy = agent.GetComponent<BELTENIX.Enemy>();
            if (enemy == null)
            {
                return Error("Request Attack Token must be applied to an enemy agent");
            }

            if (enemy.TokenHolder == null)
            {
                // With no token holder nothing is requested, so tokensAcquired stays false and no
                // release happens on reset.
                return decoratedConnection.Execute();
            }
            else if (tokensAcquired)
            {
                return decoratedConnection.Execute(agent, blackboard);
            }
            else
            {
                // Example: with RequiredTokens 1 and a refused request under WaitUntilReleased,
                // the node returns Running and asks again on the next tick.
                tokensAcquired = enemy.TokenHolder.RequestTokens(RequiredTokens);

                if (tokensAcquired == true)
                {
                    enemy.Taunt();
                    return decoratedConnection.Execute(agent, blackboard);
                }
                else
                {
                    switch (GuardMode)
                    {
                        case BTGuard.GuardMode.ReturnFailure:
                            return Status.Failure;
                        case BTGuard.GuardMode.WaitUntilReleased:
                        default:
                            return Status.Running;
                    }

                }
            }
        }

        protected override void OnReset()
        {
            base.OnReset();
            if (tokensAcquired)
            {
                // The release uses the same count as the request, so RequiredTokens must not
                // change while tokens are held.
                enemy.TokenHolder.ReleaseTokens(RequiredTokens);
            }
            tokensAcquired = false;
        }
    }
}
