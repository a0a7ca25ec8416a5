/*
 * A dialogue node that sends a portrait, a speaker name key and a text key to the HUD dialogue,
 * then stays Running until the HUD calls OnDialogueContinue. That callback marks the node
 * successful, then either stops the dialogue tree when there are no outgoing connections or runs
 * the first connection.
 */
using System;
using BELTENIX;
using BELTENIX.UI.Hud;
using NodeCanvas.Framework;
using ParadoxNotion;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.DialogueTrees
{
	[Name("✫ Say - BELTENIX")]
	[Description("Make the selected Dialogue Actor to talk. You can make the text more dynamic by using variable names in square brackets\ne.g. [myVarName]")]
	[AddComponentMenu("")]
	public class BeltenixStatementNode : DLGNodeBase
	{
		public Sprite Portrait;
		public EntityNameKey Name;
		public string TextKey;

		protected override NodeCanvas.Framework.Status OnExecute()
		{
			var info = new DialogueInfo() {
				Portrait = Portrait,
				NameKey = Name,
				TextKey = TextKey.TrimEnd( '\r' ),
				Continue = OnDialogueContinue,
				DialogueTree = DLGTree
			};

			Gameplay.Instance.Hud.Dialogue.ProcessDialogueInfo( info );

			return Status.Running;
		}

		protected void OnDialogueContinue()
		{
			status = Status.Success;
			// Only the first outgoing connection is ever followed; any others are ignored.
			if ( outConnections.Count == 0 )
				DLGTree.StopGraph();
			else outConnections[ 0 ].Execute( finalActor, finalBlackboard );
		}
	}
}
