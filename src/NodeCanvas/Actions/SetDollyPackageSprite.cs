/*
 * One-shot action that sets the package sprite shown on the agent dolly to NewSprite. When the
 * agent is not a FollowHeroPlatform, nothing changes, but the action still ends with success.
 */
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace NodeCanvas.Actions
{
    [Name("Set Dolly Package Sprite")]
    [Category("BELTENIX - Quests")]
    [Description("Update the package sprite on the hover dolly.")]
    [AgentType(typeof(FollowHeroPlatform))]
    public class SetDollyPackageSprite : ActionTask
    {
        public Sprite NewSprite;

        protected override string info
        {
            get
            {
                return "Set Dolly Package Sprite" + (NewSprite != null ? " - " + NewSprite.name : string.Empty);
            }
        }

        protected override void OnExecute()
        {
            // The cast yields null for any other agent type, and the null check below guards that
            // case.
            var dolly = this.agent as FollowHeroPlatform;
            if (dolly != null)
            {
                dolly.PackageSprite.sprite = NewSprite;
            }

            EndAction(true);
        }
    }
}
