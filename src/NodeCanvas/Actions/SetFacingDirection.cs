/*
 * Sets the facing direction of the GameObject held in Character, not of the agent. It calls
 * SetFacingDirection on either that object's Npc or its Entity component, as CharacterMode
 * selects.
 */
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using UnityEngine;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
    [Category("BELTENIX - AI")]
    [Name("Set Facing Direction")]
    public class SetFacingDirection : ActionTask
    {
        public enum CharacterType
        {
            Entity,
            Npc
        }

        public BBGameObject Character;
        public BBVector2 Direction;
        public CharacterType CharacterMode = CharacterType.Npc;

        protected override string info
        {
            get { return string.Format("Set Facing Direction"); }
        }

        protected override void OnExecute()
        {
            // The component named by CharacterMode must be on Character's object. The default mode
            // is Npc.
            if (CharacterMode == CharacterType.Npc)
            {
                Character.value.GetComponent<BELTENIX.Npc>().SetFacingDirection(Direction);
            }
            else
            {
                Character.value.GetComponent<BELTENIX.Entity>().SetFacingDirection(Direction);
            }

            EndAction(true);
        }
    }
}
