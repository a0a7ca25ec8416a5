/*
 * An action that asks for an ad without showing it. It sets server info for a non-loading request.
 * If an ad is already ready it succeeds at once; otherwise it requests ads. With WaitUntilDone it
 * then waits for FreeWheelAdCallback's static events, and without it the action succeeds right
 * away. The handlers are subscribed in OnAwake and removed in OnDestroy.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Actions
{
	[Name("Request Ad")]
	[Category("FreeWheel")]
	[Description("Make a request for an ad, but don't display it.")]
	public class RequestAd : ActionTask
	{
		public bool WaitUntilDone;

		protected override void OnAwake()
		{
			base.OnAwake();
			// A loaded slot ends the action with success; a failed request and a general error
			// both end it with failure.
			FreeWheelAdCallback.AdSlotLoaded += FreeWheelAdCallback_AdSlotLoaded;
			FreeWheelAdCallback.AdRequestFailed += FreeWheelAdCallback_AdError;
			FreeWheelAdCallback.AdError += FreeWheelAdCallback_AdError;
		}

		protected void OnDestroy()
		{
			FreeWheelAdCallback.AdSlotLoaded -= FreeWheelAdCallback_AdSlotLoaded;
			FreeWheelAdCallback.AdRequestFailed -= FreeWheelAdCallback_AdError;
			FreeWheelAdCallback.AdError -= FreeWheelAdCallback_AdError;
		}

		protected override void OnExecute()
		{
			FreeWheelAdCallback.SetServerInfo( false );
			if ( FreeWheel.IsReadyToPlayAds() )
				EndAction( true );
			else
			{
				FreeWheel.RequestAds();
				// Without waiting, success only means the request was sent.
				if ( !WaitUntilDone )
					EndAction( true );
			}
		}

		void FreeWheelAdCallback_AdSlotLoaded()
		{
			EndAction( true );
		}

		void FreeWheelAdCallback_AdError()
		{
			EndAction( false );
		}
	}
}
