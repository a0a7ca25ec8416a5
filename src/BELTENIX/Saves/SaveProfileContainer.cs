using UnityEngine;

namespace BELTENIX.Saves
{
/// <summary>
/// A bundled save profile asset.
/// </summary>
public class SaveProfileContainer : ScriptableObject
{
	public SaveProfile Data = new SaveProfile();
}
}
