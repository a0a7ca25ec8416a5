// Stand-in for the FreeWheel ad SDK's bridge (no ad server is contacted): a pretend ad is requested and shown, and the
// SDK's messages go to the named object's method, as the native bridge sends them.
using System.Collections.Generic;
using UnityEngine;

public static class FreeWheel
{
	/// <summary>The pretend ad plays for this many frames.</summary>
	private const int AdFrames = 120;
	private static readonly List<KeyValuePair<int, string>> pending = new List<KeyValuePair<int, string>>();
	private static string receiver;
	private static string method;
	private static bool slotLoaded;

	static FreeWheel()
	{
		Engine.LateTick += Deliver;
		Engine.Resetting += () =>
		{
			pending.Clear();
			receiver = method = null;
			ServerInfo = null;
			slotLoaded = false;
		};
	}

	/// <summary>The settings SetServerInfo got: url, network id, profile, site section, video asset; null before.</summary>
	public static string[] ServerInfo { get; private set; }

	/// <summary>Names the object and method that receive the messages.</summary>
	public static void Init(string gameObjectName, string callbackMethodName)
	{
		receiver = gameObjectName;
		method = callbackMethodName;
	}

	public static void SetServerInfo(string serverUrl, int networkId, string profile, string siteSection, string videoAsset)
	{
		ServerInfo = new[] { serverUrl, networkId.ToString(), profile, siteSection, videoAsset };
	}

	/// <summary>True from SLOT_LOADED until the ad is shown.</summary>
	public static bool IsReadyToPlayAds() { return slotLoaded; }

	/// <summary>REQUEST_STARTED now; on the next frame SLOT_LOADED and REQUEST_ENDED, or REQUEST_FAILED without server info.</summary>
	public static void RequestAds()
	{
		Send("REQUEST_STARTED");
		if (ServerInfo == null)
		{
			Later(1, "REQUEST_FAILED");
			return;
		}
		Later(1, "SLOT_LOADED");
		Later(1, "REQUEST_ENDED");
	}

	/// <summary>SHOW_STARTED now and SHOW_ENDED when the ad has played; ERROR when no slot is loaded.</summary>
	public static void ShowAds()
	{
		if (!slotLoaded)
		{
			Send("ERROR");
			return;
		}
		slotLoaded = false;
		Send("SHOW_STARTED");
		Later(AdFrames, "SHOW_ENDED");
	}

	private static void Later(int frames, string message) { pending.Add(new KeyValuePair<int, string>(Time.frameCount + frames, message)); }

	private static void Deliver()
	{
		foreach (KeyValuePair<int, string> message in pending.ToArray())
		{
			if (message.Key > Time.frameCount) continue;
			pending.Remove(message);
			if (message.Value == "SLOT_LOADED") slotLoaded = true;
			Send(message.Value);
		}
	}

	private static void Send(string message)
	{
		GameObject target = receiver == null ? null : GameObject.Find(receiver);
		if (target != null) target.SendMessage(method, message);
	}
}
