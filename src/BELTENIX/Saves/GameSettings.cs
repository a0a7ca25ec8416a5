using System;

namespace BELTENIX.Saves
{
[Serializable]
public class GameSettings
{
	public bool PlayMusic = true;
	public bool PlaySound = true;
	public bool PlayVoices = true;
}
}
