/*
 * Picks a random point to the left or right of a target, or of the agent when no target is set,
 * and stores it in a blackboard Vector2. The horizontal offset's size is drawn between MinRadius
 * and MaxRadius and its side is chosen at random. A vertical jitter within plus or minus
 * VerticalDistance is added.
 */
using BELTENIX;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Actions
{
    [Name("Horizontal Near Object")]
    [Category("BELTENIX - AI")]
    [AgentType(typeof(Transform))]
    public class HorizontalNearObject : ActionTask
    {
        public BBGameObject Target = null;
        public BBFloat MinRadius;
        public BBFloat MaxRadius;
        public BBFloat VerticalDistance;

        [BlackboardOnly]
        public BBVector2 SaveAs;

        protected override string info
        {
            get
            {
                var name = Target.isNull ? "Agent" : Target.ToString();
                return "Horizontal Near " + name;
            }
        }

        protected override void OnExecute()
        {
            Vector2 origin = Target.isNull ? agent.transform.position : Target.value.transform.position;
            // The integer Range excludes its upper bound, so it yields 0 or 1, giving an even
            // choice of side.
            float left = Random.Range(0, 2) == 0 ? -1f : 1f;
            float range = MinRadius.value == MaxRadius.value ? MinRadius.value : Random.Range(MinRadius, MaxRadius);
            float vert = VerticalDistance.value == 0 ? 0 : Random.Range(-VerticalDistance, VerticalDistance);
            // Example: origin (3, 1), side -1, range 2 and vert 0.5 give (1, 1.5).
            SaveAs.value = origin + new Vector2(left * range, vert);
            EndAction(true);
        }
    }
}
