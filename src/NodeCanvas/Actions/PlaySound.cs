/*
 * One-shot action that posts sound event EventKey on the agent's GameObject. It logs a warning
 * instead when the key is empty, and ends with success either way.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Actions
{
    [Name("Play Sound")]
    [Category("BELTENIX - Wwise")]
    [Description("Play a sound.")]
    public class PlaySound : ActionTask
    {
        public string EventKey;

        protected override string info
        {
            get
            {
                return "Play Sound" + (EventKey != null ? " - " + EventKey : string.Empty);
            }
        }

        protected override void OnExecute()
        {
            if (string.IsNullOrEmpty(EventKey))
            {
                Debug.LogWarning("Invalid sound event key.");
            }
            else
            {
                // Posting on the agent's object ties the sound to that object instead of posting
                // globally.
                Audio.PostEvent(EventKey, agent.gameObject);
            }

            EndAction(true);
        }
    }
}
