/*
 * Action that pauses the game with PauseFlags and optionally records the comic as owned. It then
 * pushes the comic UI onto the UI stack. The action stays running until that UI is popped, which
 * resumes the pause and ends the action with success.
 */
using BELTENIX;
using BELTENIX.Items;
using BELTENIX.UI;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
    [Name("Play Comic")]
    [Category("BELTENIX - Quests")]
    [Description("Play a comic.")]
    public class PlayComic : ActionTask
    {
        public string ComicKey;
        [ItemID(typeof(Item))]
        public UnityGuid ComicItemID;
        public DoorNode NextDoorNode;
        public PauseFlags PauseFlags = PauseFlags.Comic;

        protected override void OnExecute()
        {
            PauseStack.Instance.Pause(PauseFlags);

            if (ComicItemID.IsValid())
            {
                // Prefers the QuestKeep inventory and falls back to Permanent when that one is
                // absent.
                var inv = Gameplay.Instance.GetInventory(InventoryType.QuestKeep);
                if (inv == null)
                {
                    inv = Gameplay.Instance.GetInventory(InventoryType.Permanent);
                }
                // Adds one of the comic item to the chosen inventory.
                inv[ComicItemID]++;
            }

            BeltenixGame.Instance.UIStack.Push(ComicKey, OnComicPopped, true, NextDoorNode);
        }

        private void OnComicPopped(object o)
        {
            // Balances the Pause made in OnExecute.
            PauseStack.Instance.Resume();
            EndAction(true);
        }
    }
}
