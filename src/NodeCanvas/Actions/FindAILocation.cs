/*
 * Gathers the AILocations under a blackboard parent object and filters them by distance to the
 * hero or to the agent, and optionally by camera visibility. It then stores a uniformly random
 * survivor in a blackboard GameObject. The action succeeds when a location is picked. It fails
 * with a warning when there are no locations at all, and without a warning when none pass the
 * filters.
 */
using System.Collections.Generic;
using System.Linq;
using EPPZ.Geometry;
using BELTENIX;
using BELTENIX.Battles;
using NodeCanvas.Variables;
using UnityEngine;

namespace NodeCanvas.Actions
{
    [Task.AgentType(typeof(Transform))]
    [Category("BELTENIX - AI")]
    [Name("Find AI Location")]
    public class FindAILocation : ActionTask
    {
        public enum Mode { All, NearHero, NearMe, AwayFromHero, AwayFromMe }

        public Mode FilterMode;
        public float HeroRadius = 3;
        public float MeRadius = 3;
        public bool ExcludeOffscreen = true;

        public BBGameObject AILocationsParent;
        [BlackboardOnly] public BBGameObject SaveAs;

        protected override string info { get { return "Find AI Location"; } }

        protected override void OnExecute()
        {
            // GetComponentsInChildren also searches the parent object itself and skips inactive
            // children by default.
            var allLocations = AILocationsParent.value.GetComponentsInChildren<AILocation>();
            if (allLocations != null && allLocations.Length > 0)
            {
                IEnumerable<AILocation> query;
                switch (FilterMode)
                {
                    case Mode.NearHero:
                        // Distances ignore z through XY(). The Near and Away modes both accept a
                        // location exactly at the radius, so with radius 3 a point 3 units away
                        // passes either filter.
                        query = allLocations.Where(aiLocation => (aiLocation.transform.position - Gameplay.Instance.Hero.transform.position).XY().magnitude <= HeroRadius);
                        break;
                    case Mode.NearMe:
                        query = allLocations.Where(aiLocation => (aiLocation.transform.position - agent.transform.position).XY().magnitude <= MeRadius);
                        break;
                    case Mode.AwayFromHero:
                        query = allLocations.Where(aiLocation => (aiLocation.transform.position - Gameplay.Instance.Hero.transform.position).XY().magnitude >= HeroRadius);
                        break;
                    case Mode.AwayFromMe:
                        query = allLocations.Where(aiLocation => (aiLocation.transform.position - agent.transform.position).XY().magnitude >= MeRadius);
                        break;
                    default:
                        query = allLocations;
                        break;
                }

                if (ExcludeOffscreen)
                {
                    // The LINQ filters are lazy, so the camera test runs only on locations that
                    // passed the distance filter, and it runs again each time the query is
                    // enumerated (Any and then ToArray).
                    query = query.Where(aiLocation => GameUtil.IsSeenByMainCamera(aiLocation.transform));
                }

                if (query.Any())
                {
                    var locationArray = query.ToArray();
                    // Random.Range with int arguments excludes the maximum, so the index always
                    // falls inside the array.
                    SaveAs.value = locationArray[Random.Range(0, locationArray.Length)].gameObject;
                    EndAction(true);
                }
                else
                {
                    EndAction(false);
                }
            }
            else
            {
                Debug.LogWarning("No valid AI Locations found in children.");
                EndAction(false);
            }
        }
    }
}
