/*
 * Moves a driving agent one lane toward the hero's lane when it is more than Offset lanes away,
 * and succeeds only if a move actually happened.
 */
using NodeCanvas.Variables;
using BELTENIX.Driving;

namespace NodeCanvas.Actions
{
    [Name("Move Towards Hero Lane")]
    [Category("BELTENIX - Driving AI")]
    [Task.AgentType(typeof(DrivingGridNavigator))]
    public class MoveTowardsHeroLane : ActionTask
    {
        public BBInt Offset;

        private DrivingGridNavigator navigator { get { return agent as DrivingGridNavigator; } }

        protected override string info { get { return "Move Towards Hero Lane"; } }

        protected override void OnExecute()
        {
            DrivingGridNavigator heroNav = HeroCar.Instance.DrivingGridNavigator;

            bool moved = false;
            // With Offset 1 and agent lane 2, a hero in lane 4 triggers a move up because 2+1<4. A
            // hero in lane 3 triggers no move, so the action fails.
            if (navigator.Lane + Offset < heroNav.Lane)
            {
                moved = navigator.TryMove(DirectionType.Up);
            }
            else if (navigator.Lane - Offset > heroNav.Lane)
            {
                moved = navigator.TryMove(DirectionType.Down);
            }
            EndAction(moved);
        }
    }
}
