using System;
using NodeCanvas.DialogueTrees;
using UnityEngine;

namespace BELTENIX.UI.Hud
{
	/// <summary>
	/// One dialogue line; the HUD calls Continue when the player advances.
	/// </summary>
	public class DialogueInfo
	{
		public Sprite Portrait;
		public EntityNameKey NameKey;
		public string TextKey;
		public Action Continue;
		public DialogueTree DialogueTree;
	}
}
