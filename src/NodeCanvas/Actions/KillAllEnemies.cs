/*
 * Removes every active Enemy found in the scene and then succeeds at once. Each enemy either has
 * its GameObject destroyed outright or has its Kill routine called, credited to the hero.
 */
using BELTENIX;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Actions
{
    [Name("Kill All Enemies")]
    [Category("BELTENIX - AI")]
    [Description("Kills all enemies in the current scene. Play death animation first if not instant.")]
    public class KillAllEnemies : ActionTask
    {
        public BBBool Instant;

        protected override string info
        {
            get
            {
                return "Kill All Enemies - " + (Instant ? "Instant" : "Animated");
            }
        }

        protected override void OnExecute()
        {
            var list = GameObject.FindObjectsOfType<Enemy>();
            foreach (var e in list)
            {
                if (Instant)
                { 
                    GameObject.Destroy(e.gameObject);
                }
                else
                {
                    // The hero must exist on this path. The action doesn't wait for anything Kill
                    // starts, so it ends in the same frame.
                    e.Kill(BELTENIX.Gameplay.Instance.Hero.gameObject, DamageType.None, ImpactSound.None, Hero.AttackType.None, 0f, false);
                }
            }
            EndAction(true);
        }
    }
}
