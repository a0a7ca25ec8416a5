/*
 * A touch minigame action. While it runs, each touch spawns a Pusher glow under ContentParent,
 * keyed by touch ID. The glow follows the finger and is destroyed when the touch ends. On every
 * update, each Rigidbody2D under ContentParent gets an inverse-square push away from all active
 * glows. Stopping removes the touch handlers, fades out and destroys the bodies after
 * DESTROY_DELAY, and destroys any glows that remain. The shown code never calls EndAction, so the
 * action runs until it is stopped from outside.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using BELTENIX;
using BELTENIX.UI;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Actions
{
	[Category("BELTENIX - Comics")]
    [Description("Push game. Players touch the screen to repel RigidBody2Ds.")]
    [Name("PusherGame")]
	public class PusherGame : ActionTask
	{
        /// <summary>
        /// A combined force weaker than this is not applied.
        /// </summary>
        private const float FORCE_MIN = 0.1f;
        private const float DESTROY_DELAY = 1f;

        public BBGameObject ContentParent;
		public BBFloat RepelStrength = 100000f;

        /// <summary>
        /// The active glows, keyed by touch ID. TouchMoved and TouchEnded index this directly, so
        /// each ID must first have gone through TouchBegan.
        /// </summary>
        private Dictionary<int, UnityEngine.UI.Image> repelGlows = new Dictionary<int, UnityEngine.UI.Image>();

		protected override void OnExecute()
		{
			TouchController.Instance.OnTouchBegan += TouchBegan;
			TouchController.Instance.OnTouchMoved += TouchMoved;
			TouchController.Instance.OnTouchEnded += TouchEnded;
		}

        protected override void OnUpdate()
        {
            var rigidbodies = ContentParent.value.GetComponentsInChildren<Rigidbody2D>();
            foreach (var rigidBody in rigidbodies)
            {
                // calculate combined forces from all repel glows
                var force = Vector2.zero;
                foreach (var image in repelGlows.Values)
                {
                    // This is the offset from the glow to the body in ContentParent's local space,
                    // so the force points away from the glow.
                    var diff = (Vector2)(rigidBody.transform.PositionInSpace(ContentParent.value.transform) - image.transform.localPosition);
                    // Strength 100000 at distance 100 gives 100000 / 10000 = 10 along the unit
                    // direction; halving the distance quadruples the force.
                    force += RepelStrength.value / diff.sqrMagnitude * diff.normalized;
                }

                if (force.magnitude >= FORCE_MIN)
                {
                    rigidBody.AddForce(force);
                }
            }
        }

        protected override void OnStop()
		{
			// Handlers are removed first, so no new glow can appear while the others are being
			// torn down.
			UnregisterTouches();

            // fade out and destroy rigidbodies
            var rigidbodies = ContentParent.value.GetComponentsInChildren<Rigidbody2D>();
            foreach (var rigidBody in rigidbodies)
            {
                var canvasGroup = rigidBody.GetComponent<CanvasGroup>();
                if (canvasGroup != null)
                {
                    // The fade takes as long as the destroy delay, so each body disappears just as
                    // its fade completes.
                    canvasGroup.DOFade(0,DESTROY_DELAY);
                }

                GameObject.Destroy(rigidBody.gameObject, DESTROY_DELAY);
            }

            foreach (var image in repelGlows.Values)
            {
                // Each glow that is still active plays the same stop sound as an ended touch.
                Audio.PostEvent("Comic05_HeroTonic_07_TouchStop");
                GameObject.Destroy(image.gameObject);
            }
            // Clearing the dictionary lets a later execution start with no glows.
            repelGlows.Clear();
		}

		void OnDestroy()
		{
			// Removing a delegate that is not subscribed does nothing in C#, so calling this after
			// OnStop is harmless.
			UnregisterTouches();
		}

        void UnregisterTouches()
        {
            TouchController.Instance.OnTouchBegan -= TouchBegan;
            TouchController.Instance.OnTouchMoved -= TouchMoved;
            TouchController.Instance.OnTouchEnded -= TouchEnded;
        }

		void TouchBegan(TouchInfo touchInfo)
		{
			
            Audio.PostEvent("Comic05_HeroTonic_07_TouchStart");
            // The glow spawns at the touch's world position, and parenting with worldPositionStays
            // keeps it there.
            var image = UnityEngine.Object.Instantiate(Resources.Load<UnityEngine.UI.Image>( "Prefabs/Comics/Pusher" ),touchInfo.PositionUnits, Quaternion.identity);
            image.transform.SetParent(ContentParent.value.transform, true);
            // Resets the scale after parenting, which would otherwise rescale the glow to keep its
            // world size.
            image.transform.localScale = Vector3.one;

            // Dictionary.Add throws if this touch ID already has a glow.
            repelGlows.Add(touchInfo.ID, image);
        }

		void TouchMoved(TouchInfo touchInfo)
		{
            repelGlows[touchInfo.ID].transform.position = touchInfo.PositionUnits;
        }

		void TouchEnded(TouchInfo touchInfo)
		{
            Audio.PostEvent("Comic05_HeroTonic_07_TouchStop");
            GameObject.Destroy(repelGlows[touchInfo.ID].gameObject);
            repelGlows.Remove(touchInfo.ID);
        }
    }
}
