using NodeCanvas.Framework;

using BELTENIX;
using BELTENIX.Saves;
using UnityEngine.Assertions;
using System.Diagnostics;

#if NODE_CANVAS_INSTALLED

namespace NodeCanvas.Actions
{
	[Category("FreeWheel")]
	[Name("Show Ad")]
	[Description("Display a requested ad.")]
	public class ShowAd : ActionTask 
	{
		public bool FromShop;
		Stopwatch stopwatch = new Stopwatch();

		protected override void OnAwake()
		{
			base.OnAwake();

			FreeWheelAdCallback.AdShowEnded += FreeWheelAdCallback_AdShowEnded;
			FreeWheelAdCallback.AdError += FreeWheelAdCallback_AdError;
		}

		protected void OnDestroy()
		{
			FreeWheelAdCallback.AdShowEnded -= FreeWheelAdCallback_AdShowEnded;
			FreeWheelAdCallback.AdError -= FreeWheelAdCallback_AdError;
		}

		protected override void OnExecute()
		{
			if (FreeWheel.IsReadyToPlayAds())
			{
                MuteAllSound();

				Gameplay.Instance.BlockPauseOnResume = true;

                if (!this.FromShop)
				    PauseStack.Instance.Pause(PauseFlags.All);
				
                FreeWheel.ShowAds ();
				
                this.stopwatch.Reset ();
				this.stopwatch.Start ();
			}
			else
				EndAction (false);
		}

		void FreeWheelAdCallback_AdShowEnded()
		{
			if (!isRunning)
				return;

			this.stopwatch.Stop ();

			if (this.stopwatch.ElapsedMilliseconds > FreeWheelAdCallback.SHOW_DURATION_THRESHOLD_IN_MILLISECONDS)
			{
				++Gameplay.Instance.Hero.HeroProfile.Statistics [Statistic.AdViewCount];

				Gameplay.Instance.BlockPauseOnResume = false;

                if (!this.FromShop)
				    PauseStack.Instance.Resume();
				
                RestoreAllSound();

				EndAction (true);
			}
			else
				OnAdError();
		}

		void FreeWheelAdCallback_AdError()
		{
			if (!isRunning)
				return;

			OnAdError();
		}

		void OnAdError()
		{
			Gameplay.Instance.BlockPauseOnResume = false;

            if (!this.FromShop)
                PauseStack.Instance.Resume ();
			
            RestoreAllSound();

			EndAction (false);
		}

		void MuteAllSound()
		{
			if (SaveSystem.Instance.GameSettings.PlayMusic) 
            {
				Audio.PostEvent ("Mute_Music");
			}
			
            if (SaveSystem.Instance.GameSettings.PlaySound) 
            {
				Audio.PostEvent ("Mute_Sound");
			}
			
            if (SaveSystem.Instance.GameSettings.PlayVoices) 
            {
				Audio.PostEvent ("Mute_Voices");
			}
		}

		void RestoreAllSound()
		{
			if (SaveSystem.Instance.GameSettings.PlayMusic)
            {
				Audio.PostEvent ("Unmute_Music");
			}
			
            if (SaveSystem.Instance.GameSettings.PlaySound)
            {
				Audio.PostEvent ("Unmute_Sound");
			}
			
            if (SaveSystem.Instance.GameSettings.PlayVoices)
            {
				Audio.PostEvent ("Unmute_Voices");
			}
		}
	}
}

#endif // NODE_CANVAS_INSTALLED
