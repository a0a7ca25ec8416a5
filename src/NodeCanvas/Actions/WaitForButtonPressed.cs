/*
 * Action that waits for a uGUI Button click. It adds a click listener when executed and removes it
 * when stopped, and a click ends the action with success.
 */
using UnityEngine;
using UnityEngine.UI;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
    [Name("Wait For Button Pressed")]
    [Category("BELTENIX - Quests")]
    [Description("Waits until the given uGUI button is pressed.")]
    public class WaitForButtonPressed : ActionTask
    {
        public Button Button;

        protected override string info
        {
            get
            {
                return "Wait For " + (Button != null ? Button.name : "Button") + " Pressed";
            }
        }

        protected override void OnExecute()
        {
            // With no Button assigned, nothing is subscribed and the action never ends on its own.
            if (Button != null)
            {
                Button.onClick.AddListener(OnButtonPressed);
            }
        }

        /// <summary>
        /// Removing the listener on stop keeps a later click from ending an action that is no
        /// longer running.
        /// </summary>
        protected override void OnStop()
        {
            if (Button != null)
            {
                Button.onClick.RemoveListener(OnButtonPressed);
            }
        }

        private void OnButtonPressed()
        {
            EndAction(true);
        }
    }
}
