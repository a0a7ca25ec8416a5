/*
 * Drops the items chosen by the mask at the agent's position through the current save profile's
 * drop manager, then succeeds.
 */
using BELTENIX;
using EPPZ.Geometry;
using BELTENIX.Battles;
using BELTENIX.Items.Drops;
using BELTENIX.Saves;
using UnityEngine;

namespace NodeCanvas.Actions
{
    [Category("BELTENIX - AI")]
    [Task.AgentType(typeof(Transform))]
    [Name("Drop Items")]
    public class DropItems : ActionTask
    {
        public DropMask Mask;

        public Transform Agent { get { return agent as Transform; } }

        protected override void OnExecute()
        {
            var entity = Agent.GetComponent<Entity>();
            // An Entity supplies its own drop offset, while a bare Transform drops exactly at its
            // position.
            var offset = entity != null ? entity.DropOffset : Vector2.zero;
            SaveSystem.Instance.CurrentSaveProfile.DropManager.DropFromMask(Mask, Agent.position.XY() + offset);
            EndAction(true);
        }
    }
}
