/*
 * Connects the FreeWheel plugin to game code. Awake registers this GameObject and its callback
 * method with FreeWheel.Init. The plugin then sends status strings to onFreeWheelMessage, and each
 * recognised string raises a matching static event. Because the events are static, subscribers
 * such as ad actions can listen without a reference to this component. SetServerInfo configures
 * the ad server before a request.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using NodeCanvas.Framework;
using System.Diagnostics;

public class FreeWheelAdCallback : MonoBehaviour
{
	#region Events
	public static event Action AdRequestStarted;
	public static event Action AdRequestEnded;
	public static event Action AdRequestFailed;
	public static event Action AdSlotLoaded;
	public static event Action AdShowStarted;
	public static event Action AdShowEnded;
	public static event Action AdError;
	#endregion

	#region Constants
	public const long SHOW_DURATION_THRESHOLD_IN_MILLISECONDS = 1000;
	#endregion

	#region Public static API functions
	/// <summary>
	/// The site section gets "_loading" appended only when isLoading is true; every other argument
	/// is fixed.
	/// </summary>
	public static void SetServerInfo(bool isLoading)
	{
		FreeWheel.SetServerInfo("http://bea4.v.fwmrm.net", 0, "FREEWHEEL_PROFILE_PLACEHOLDER", "FREEWHEEL_SITE_SECTION_PLACEHOLDER" + (isLoading ? "_loading" : string.Empty), "FREEWHEEL_VIDEO_ASSET_PLACEHOLDER");
	}
	#endregion

	#region Unity API functions
	void Awake()    //initial FreeWheel Ads with gameobjects and functions
	{
		// The callback is passed by name as a string, so onFreeWheelMessage must keep this exact
		// name.
		FreeWheel.Init(gameObject.name, "onFreeWheelMessage");
	}

	// Called by the FreeWheel plugin to send notifications
	public void onFreeWheelMessage(string msg)
	{
		UnityEngine.Debug.Log("FreeWheel: " + msg);
		// Every message is logged first. Unrecognised strings raise nothing, and each null check
		// skips an event that has no subscribers.
		switch (msg)
		{
			case "REQUEST_STARTED":
				if (AdRequestStarted != null)
					AdRequestStarted();
				break;
			case "REQUEST_ENDED":
				if (AdRequestEnded != null)
					AdRequestEnded();
				break;
			case "REQUEST_FAILED":
				if (AdRequestFailed != null)
					AdRequestFailed();
				break;
			case "SLOT_LOADED":
				if (AdSlotLoaded != null)
					AdSlotLoaded();
				break;
			case "SHOW_STARTED":
				if (AdShowStarted != null)
					AdShowStarted();
				break;
			case "SHOW_ENDED":
				if (AdShowEnded != null)
					AdShowEnded();
				break;
			case "ERROR":
				if (AdError != null)
					AdError();
				break;
		}
	}
	#endregion
}
