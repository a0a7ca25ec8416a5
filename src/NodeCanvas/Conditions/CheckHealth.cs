/*
 * Compares the entity's health fraction against a threshold using the chosen comparison. The info
 * string shows the threshold as a whole percentage.
 */
using BELTENIX;
using NodeCanvas.Variables;
using UnityEngine;

namespace NodeCanvas.Conditions
{
    [Category("BELTENIX - AI")]
    [Task.AgentType(typeof(Entity))]
    [Name("Check Health")]
    public class CheckHealth : ConditionTask
    {
        public enum ComparisonMode { IsLessThan, IsEqual, IsGreaterThan }

        public ComparisonMode Comparator;
        public BBFloat Value = 0.5f;

        public Entity Agent { get { return agent as Entity; } }

        protected override string info
        {
            get
            {
                string s = "Health";
                switch (Comparator)
                {
                    default:
                    case ComparisonMode.IsLessThan:
                        s += " < ";
                        break;
                    case ComparisonMode.IsEqual:
                        s += " == ";
                        break;
                    case ComparisonMode.IsGreaterThan:
                        s += " > ";
                        break;
                }
                // The int cast truncates toward zero, so a Value of 0.555 displays as 55%.
                s += ((int)(Value * 100)).ToString();
                s += "%";
                return s;
            }
        }

        protected override bool OnCheck()
        {
            // Casting before dividing keeps the fraction, so 30 of 60 gives 0.5. A MaxValue of
            // zero would give infinity or NaN in float division.
            float health = (float)Agent.Health.Value / Agent.Health.MaxValue;
            switch (Comparator)
            {
                default:
                case ComparisonMode.IsLessThan:
                    return health < Value;
                case ComparisonMode.IsEqual:
                    // This is exact float equality, so IsEqual holds only when the ratio matches
                    // precisely, such as 30/60 against 0.5.
                    return health == Value;
                case ComparisonMode.IsGreaterThan:
                    return health > Value;
            }
        }
    }
}
