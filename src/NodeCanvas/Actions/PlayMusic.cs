/*
 * One-shot action that starts the music event EventKey. It logs a warning instead when the key is
 * empty, and ends with success either way.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Actions
{
    [Description("Play music.")]
    [Category("BELTENIX - Wwise")]
    [Name("Play Music")]
    public class PlayMusic : ActionTask
    {
        public string EventKey;

        protected override string info
        {
            get
            {
                // Only null is tested here, so an empty key still shows a trailing " - ".
                return "Play Music" + (EventKey != null ? " - " + EventKey : string.Empty);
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
                Audio.PlayMusic(EventKey);
            }

            EndAction(true);
        }
    }
}
