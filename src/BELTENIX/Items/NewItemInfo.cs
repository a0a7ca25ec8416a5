using System;
using UnityEngine;

namespace BELTENIX.Items
{
/// <summary>
/// What the HUD's new-item panel shows.
/// </summary>
[Serializable]
public class NewItemInfo
{
	public Sprite Icon;
	public string NameKey;
}
}
