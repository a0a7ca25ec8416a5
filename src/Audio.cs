using UnityEngine;

/// <summary>
/// Sound events by name. No sound engine is here: each posted event is logged with its emitter,
/// and the current music is kept.
/// </summary>
public static class Audio
{
	private static string currentMusic;

	public static void PostEvent(string eventName, GameObject emitter = null)
	{
		Debug.Log("Audio event " + eventName + (emitter != null ? " on " + emitter.name : string.Empty));
	}

	/// <summary>
	/// Starts the music unless it is already playing.
	/// </summary>
	public static void PlayMusic(string eventKey)
	{
		if (currentMusic != eventKey)
		{
			currentMusic = eventKey;
			PostEvent(eventKey);
		}
	}

	/// <summary>
	/// Undoes the gameplay audio pause that comics apply.
	/// </summary>
	public static void ResumeGameplayAudio()
	{
		PostEvent("Resume_Gameplay_Audio");
	}
}
