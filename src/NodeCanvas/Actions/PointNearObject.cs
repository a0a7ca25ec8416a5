/*
 * Stores a random point around a target, or around the agent when no target is set, in a
 * blackboard Vector2. The point lies in a direction built from a random angle between 0 and 360
 * degrees, at a distance between MinRadius and MaxRadius.
 */
using EPPZ.Geometry;
using BELTENIX;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Actions
{
    [Name("Point Near Object")]
    [Category("BELTENIX - AI")]
    [AgentType(typeof(Transform))]
    public class PointNearObject : ActionTask
    {
        public BBGameObject Target = null;
        public BBFloat MinRadius;
        public BBFloat MaxRadius;

        [BlackboardOnly]
        public BBVector2 SaveAs;

        protected override string info
        {
            get
            {
                var name = Target.isNull ? "Agent" : Target.ToString();
                return "Point Near " + name;
            }
        }

        protected override void OnExecute()
        {
            Vector2 origin = Target.isNull ? agent.transform.position.XY() : Target.value.transform.position.XY();
            Vector2 point;
            // The origin is used as is only when both radii are zero. With min 0 and max 2 the
            // random branch still runs, and the distance can be anything from 0 to 2.
            if (MinRadius == 0.0f && MaxRadius == 0.0f)
            {
                point = origin;
            }
            else
            {
                var dir = MathExtensions.ToDirectionFromDegrees(Random.Range(0f, 360f));
                point = origin + dir * Random.Range(MinRadius, MaxRadius);
            }
            SaveAs.value = point;
            EndAction(true);
        }
    }
}
