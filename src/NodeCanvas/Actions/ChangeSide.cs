/*
 * Picks a point on the far side of the target from the agent, at a random horizontal distance
 * between the two radii, and stores it in a blackboard Vector2. The action always succeeds.
 */
using BELTENIX;
using NodeCanvas.Variables;
using UnityEngine;

namespace NodeCanvas.Actions
{
    [Name("Change Side")]
    [Category("BELTENIX - AI")]
    [Description("Return a point behind the target")]
    [Task.AgentType(typeof(Enemy))]
    public class ChangeSide : ActionTask
    {
        public BBGameObject Target;
        public BBFloat MinRadius;
        public BBFloat MaxRadius;
        [BlackboardOnly] public BBVector2 SaveAs;

        protected override string info
        {
            get { return "Change Side " + (Target.isNull ? "Agent" : Target.ToString()); }
        }

        protected override void OnExecute()
        {
            Vector2 targetPosition = Target.isNull ? agent.transform.position : Target.value.transform.position;
            // A target to the right gives +1 and anything else gives -1, so a target at the same x
            // puts the point to its left.
            float sign = (targetPosition.x - agent.transform.position.x) > 0 ? 1 : -1;
            float radius = MinRadius.value == MaxRadius.value ? MinRadius.value : Random.Range(MinRadius, MaxRadius);
            // Example: agent (0,0), target (2,5) and radius 1 give (3, 1). The point lies past the
            // target, with y weighted 80% toward the agent.
            Vector2 p = new Vector2(sign * radius + targetPosition.x, agent.transform.position.y * 0.8f + (targetPosition.y * 0.2f));

            SaveAs.value = p;
            EndAction(true);
        }
    }
}
