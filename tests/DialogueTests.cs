/*
 * Builds a two-line dialogue on one object and starts it after boot. It then checks the text the
 * HUD dialogue box shows and that each new touch moves the dialogue along.
 */
using BELTENIX;
using BELTENIX.UI.Hud;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.DialogueTrees;
using NodeCanvas.Framework;
using UnityEngine;
using Xunit;

public class DialogueTests : ComicTest
{
	[Fact]
	public void DialogueLinesShowOnTheHudAndATouchAdvancesThem()
	{
		Boot();
		DialogueBox box = Gameplay.Instance.Hud.Dialogue;
		GameObject go = new GameObject("Talk");
		BeltenixStatementNode first = go.AddComponent<BeltenixStatementNode>();
		BeltenixStatementNode second = go.AddComponent<BeltenixStatementNode>();
		// The carriage return is not part of the shown text, which reads plain "Hero".
		first.TextKey = "Hero\r";
		second.Name = EntityNameKey.Npc;
		second.TextKey = "Hero_DollyMissing";
		first.Connect(second);
		go.AddComponent<BeltenixDialogueTree>().root = first;
		go.GetComponent<BeltenixDialogueTree>().StartGraph();
		Engine.Step(10);
		Assert.Equal("Hero", box.NameLabel.text);
		Assert.Equal("Hero", box.TextLabel.text);

		// The first touch moves on to the second node, which shows the NPC name, and that node is
		// still Running.
		Input.BeginTouch(0, Vector2.zero);
		Engine.Step();
		Assert.StartsWith("Where is my dolly?", box.TextLabel.text);
		Assert.Equal("NPC", box.NameLabel.text);
		Assert.Equal(Status.Running, second.status);
		// A second touch closes the dialogue, hides the box and leaves the root node Resting.
		Input.BeginTouch(1, Vector2.zero);
		Engine.Step();
		Assert.False(box.gameObject.activeSelf);
		Assert.Equal(Status.Resting, first.status);
	}
}
