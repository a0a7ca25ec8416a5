/*
 * Action that clones the agent Bouncer at the SpawnPosition object's position and gives it a
 * bounce direction, then ends with success.
 */
using BELTENIX.Items.Pickups;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
    [Category("BELTENIX - Quests")]
    [Description("Spawns a pickup and optionally sets its bounce direction.")]
    [AgentType(typeof(Bouncer))]
    [Name("Spawn Pickup")]
    public class SpawnPickup : ActionTask
    {
        public BBGameObject SpawnPosition;
        public BBVector2 BounceDirection;

        protected override string info
        {
            get
            {
                return "Spawn " + agentInfo + " at " + SpawnPosition;
            }
        }

        protected override void OnExecute()
        {
            var pickup = UnityEngine.Object.Instantiate(agent, SpawnPosition.value.transform.position, UnityEngine.Quaternion.identity) as Bouncer;
            // Instantiate runs the clone's Awake at once, but Start, which calls Spread, only runs
            // later. A direction set here is therefore used, and a zero vector gives a random one.
            pickup.SpreadDirection = BounceDirection;
            EndAction(true);
        }
    }
}
