using System;
using BELTENIX.Items.Drops;

namespace BELTENIX.Saves
{
/// <summary>
/// One save slot.
/// </summary>
[Serializable]
public class SaveProfile
{
	public HeroProfile HeroProfile = new HeroProfile();
	public DropManager DropManager = new DropManager();
}
}
