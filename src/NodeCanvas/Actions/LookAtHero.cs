/*
 * Turns the Entity agent toward the hero's current XY position and succeeds in the same frame. The
 * agent must be an Entity, since the cast result is used without a null check.
 */
using BELTENIX;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Actions
{
    [Category("BELTENIX - AI")]
    [Name("Look At Hero")]
    [AgentType(typeof(Entity))]
    public class LookAtHero : ActionTask
    {

        public Entity Agent
        {
            get { return agent as Entity; }
        }

        protected override string info
        {
            get
            {
                return "Look At Hero";
            }
        }

        protected override void OnExecute()
        {
            Agent.LookAt(Gameplay.Instance.Hero.transform.position.XY());
            EndAction(true);
        }
    }
}
