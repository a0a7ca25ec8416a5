/*
 * Tests quest start and end, quest conditions, quest tasks, NPC tasks and world object lookup.
 * Quests come from the base class's NewQuest and start through QuestController; the hero is walked
 * or keys are pressed to move the quest on.
 */
using System.Linq;
using BELTENIX;
using BELTENIX.Items;
using BELTENIX.Quests;
using BELTENIX.Saves;
using BELTENIX.World;
using NodeCanvas.Actions;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Conditions;
using NodeCanvas.Framework;
using UnityEngine;
using Xunit;

public class QuestTests : WorldTest
{
	[Fact]
	public void QuestSetsItsObjectiveAndTheCheatKeysEndIt()
	{
		Boot();
		Quest quest = NewQuest("quest");
		quest.PromisedRewardsInventory[Coin] = 50;
		// A level-logic root runs both leaves: one sets the objective, and one listens so the
		// quest stays active.
		LevelLogicNode level = Add<LevelLogicNode>(quest.gameObject);
		SetObjectiveInventory objective = Add<SetObjectiveInventory>(quest.gameObject);
		objective.Inventory[Coin] = 5;
		level.Connect(Leaf(objective));
		level.Connect(Leaf(Add<QuestEventListener>(quest.gameObject)));
		quest.GetComponent<BehaviourTree>().root = level;
		Inventory permanent = Gameplay.Instance.GetInventory(InventoryType.Permanent);

		QuestController.StartQuest(quest);
		Engine.Step();
		Assert.Equal(5, QuestController.ActiveQuestRuntime.ObjectiveInventory[Coin]);
		Gameplay.Instance.GetInventory(InventoryType.QuestKeep)[Disc] = 1;
		Gameplay.Instance.GetInventory(InventoryType.QuestRemove)[Coin] = 7;
		// The active quest is its own object, not the one passed in, so the test keeps a reference
		// to check that it is destroyed.
		Quest clone = QuestController.ActiveQuest;
		Press(KeyCode.Q);
		Assert.True(clone == null && QuestController.ActiveQuestRuntime == null);
		// The Q cheat ends the quest, paying the 50 promised coins and keeping the quest disc. The
		// 7 removable quest coins do not reach the permanent inventory.
		Assert.Equal((50, 1), (permanent[Coin], permanent[Disc]));

		QuestController.StartQuest(quest);
		Engine.Step();
		Gameplay.Instance.GetInventory(InventoryType.QuestKeep)[Disc] = 1;
		Press(KeyCode.B);
		Assert.Null(QuestController.ActiveQuest);
		// The B cheat also ends the quest but adds nothing, so the permanent inventory stays at 50
		// coins and 1 disc.
		Assert.Equal((50, 1), (permanent[Coin], permanent[Disc]));

		QuestController.StartQuest(NewQuest("treeless"));
		Engine.Step();
		// A quest whose tree has no root is still ended by the Q cheat.
		Press(KeyCode.Q);
		Assert.Null(QuestController.ActiveQuest);
	}

	[Fact]
	public void QuestConditionTypesInvertAndObjectMirror()
	{
		QuestCondition contains = new QuestCondition { Requirement = QuestCondition.ConditionType.InventoryContains, Invert = true };
		// With no item id, the inverted condition is met.
		Assert.True(contains.IsRequirementMet());
		contains.ItemOrQuestID = Coin.ItemID;
		SaveSystem.Instance.SaveProfiles[0].HeroProfile.Inventory[Coin] = 1;
		// With a coin in slot 0's inventory, the contained check holds, so the inverted condition
		// fails.
		Assert.False(contains.IsRequirementMet());
		SaveSystem.Instance.SaveProfiles[0] = null;
		Assert.True(contains.IsRequirementMet());
		// Emptying slot 0 makes the condition met again; the slot is recreated before the boot.
		SaveSystem.Instance.Create(0, false);

		Boot();
		QuestCondition current = new QuestCondition { Requirement = QuestCondition.ConditionType.CurrentQuestIs };
		// An empty quest id matches when no quest is active.
		Assert.True(current.IsRequirementMet());
		current.ItemOrQuestID.Value = "quest";
		Assert.False(current.IsRequirementMet());
		QuestController.StartQuest(NewQuest("quest"));
		Assert.True(current.IsRequirementMet());
		QuestCondition orElse = new QuestCondition { Requirement = QuestCondition.ConditionType.Else, Invert = true };
		// The inverted Else condition is not met.
		Assert.False(orElse.IsRequirementMet());

		WorldCustomizer customizer = Add<WorldCustomizer>(new GameObject("Room"));
		new GameObject("Door").transform.SetParent(customizer.transform, false);
		orElse.Objects.Add(customizer.transform.GetChild(0).gameObject);
		customizer.Channels.Add(new WorldCustomizer.Channel { Conditions = { orElse } });
		WorldCustomizer clone = Object.Instantiate(customizer);
		// Instantiating the customizer points the condition's object at the clone's own child, not
		// at the original door.
		Assert.Same(clone.transform.GetChild(0).gameObject, clone.Channels[0].Conditions[0].Objects.Single());
		Engine.Step();
		// After a frame, the clone hides its door because the condition is not met.
		Assert.False(clone.transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void QuestTasksCheckListenSetGoalAndFailureReason()
	{
		Boot();
		QuestController quests = Gameplay.Instance.Quests;
		IsActiveQuest isActive = Task<IsActiveQuest>();
		isActive.QuestID.Value = "quest";
		Assert.Equal(Status.Failure, Run(isActive));
		Quest quest = NewQuest("quest");
		FailureReason reason = Add<FailureReason>(quest.gameObject);
		reason.QuestFailureReasonKey.value = "Fail_Late";
		QuestEventListener listener = Add<QuestEventListener>(quest.gameObject);
		listener.QuestEventType = QuestEventType.NpcInteracted;
		listener.Key = "Guard";
		reason.Connect(Leaf(listener));
		quest.GetComponent<BehaviourTree>().root = reason;
		QuestController.StartQuest(quest);
		Assert.Equal(Status.Success, Run(isActive));
		// While its quest runs, the failure reason node sets the active status key.
		Assert.Equal("Fail_Late", quests.ActiveStatusKey);
		// The quest running now is a separate object, so its node is fetched again.
		reason = QuestController.ActiveQuest.GetComponent<FailureReason>();
		Trigger<WorldNpc>("Clerk", 2f);
		Trigger<WorldNpc>("Guard", 4f);
		Walk(new Vector3(2, 0, 0));
		// Walking past the Clerk does not satisfy a listener waiting for the Guard.
		Assert.Equal(Status.Running, reason.status);
		Walk(new Vector3(4, 0, 0), () => reason.status == Status.Success);
		Assert.Equal(Status.Success, reason.status);

		FailureReason fails = Add<FailureReason>(new GameObject("Fails"));
		fails.QuestFailureReasonKey.value = "Fail_Lost";
		fails.Connect(Leaf(Add<InventoryContains>(fails.gameObject)));
		fails.GetComponent<InventoryContains>().Inventory[Coin] = 1;
		Add<BehaviourTree>(fails.gameObject).root = fails;
		Engine.Step();
		// Its child fails, needing a coin the hero does not have here, so the node sets the
		// failure status key.
		Assert.Equal("Fail_Lost", quests.FailureStatusKey);

		UpdateQuestGoal goal = Task<UpdateQuestGoal>();
		goal.NewQuestGoalKey.value = "Goal_Door";
		Assert.Equal(Status.Success, Run(goal));
		Assert.Equal("Goal_Door", quests.GoalOneLinerKey);
		// Setting a new goal lights the pause button's notification.
		Assert.True(Gameplay.Instance.Hud.PauseButton.Notification.activeSelf);
	}

	[Fact]
	public void NpcTasksFlagSymbolsAndHearTheHeroCome()
	{
		Boot();
		WorldNpc npc = Trigger<WorldNpc>("Npc", 2f);
		GameObject go = npc.gameObject;
		npc.EventSymbol = new GameObject("Event");
		npc.TurnInSymbol = new GameObject("TurnIn");
		npc.TurnInSymbol.SetActive(false);
		FlagEventNpc flag = Task<FlagEventNpc>();
		flag.Npc = npc;
		Assert.Equal(Status.Success, Run(flag));
		// Flagging the event shows the event symbol and leaves the turn-in symbol hidden; flagging
		// the turn-in then shows it.
		Assert.True(npc.EventSymbol.activeSelf && !npc.TurnInSymbol.activeSelf);
		FlagTurnInNpc turnIn = Task<FlagTurnInNpc>();
		turnIn.Npc = npc;
		Assert.Equal(Status.Success, Run(turnIn));
		Assert.True(npc.TurnInSymbol.activeSelf);

		NpcEventListener talk = Task<NpcEventListener>();
		talk.Npc = npc;
		// Run alone gives the listener one frame, and no interaction happens in it, so it fails.
		Assert.Equal(Status.Failure, Run(talk));
		Node leaf = Leaf(talk);
		Add<BehaviourTree>(talk.gameObject).root = leaf;
		// Put under a tree, the listener succeeds once the hero walks to the NPC.
		Walk(go.transform.position, () => leaf.status == Status.Success);
		Assert.Equal(Status.Success, leaf.status);
	}

	[Fact]
	public void GetWorldObjectGivesTheIndexedObjectOrFails()
	{
		GameObject room = new GameObject("Room");
		room.SetActive(false);
		WorldCustomizer customizer = Add<WorldCustomizer>(room);
		WorldObject door = ScriptableObject.CreateInstance<WorldObject>();
		GameObject doorObject = new GameObject("Door");
		customizer.WorldObjects.Add(new WorldCustomizer.IndexEntry { WorldObject = door, GameObject = doorObject });
		// The index entry is added while the room is inactive, so it is in place when the room
		// becomes active.
		room.SetActive(true);
		GetWorldObject get = Task<GetWorldObject>();
		get.WorldObject = door;
		Assert.Equal(Status.Success, Run(get));
		Assert.Same(doorObject, get.Target.value);
		get = Task<GetWorldObject>();
		get.WorldObject = ScriptableObject.CreateInstance<WorldObject>();
		// A world object with no entry in any index makes the task fail.
		Assert.Equal(Status.Failure, Run(get));
	}
}
