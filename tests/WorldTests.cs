/*
 * Tests tree tasks and world helpers against the running engine, mostly after Boot. Each test
 * builds bare game objects with the components a task reads, then calls Run. Run makes the task
 * the root leaf of a new behaviour tree on the task's own object, steps frames until the task
 * stops running or the frame budget ends, and then disables that tree. Assertions then read the
 * state the task left on the components.
 */
using BELTENIX;
using BELTENIX.Items.Pickups;
using BELTENIX.Quests;
using NodeCanvas.Actions;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Conditions;
using NodeCanvas.Framework;
using UnityEngine;
using Xunit;

public class WorldTests : WorldTest
{
	[Fact]
	public void LevelLogicRetriesItsSetupAfterARoomLoad()
	{
		Boot();
		GameObject go = new GameObject("Level");
		LevelLogicNode level = Add<LevelLogicNode>(go);
		IsActiveQuest setup = Add<IsActiveQuest>(go);
		setup.QuestID.Value = "quest";
		// The level node gets two children in this order: the quest check first, then CheckNull.
		level.Connect(Leaf(setup));
		level.Connect(Leaf(Add<CheckNull>(go)));
		Add<BehaviourTree>(go).root = level;
		// This first tick happens before any quest exists.
		Engine.Step();
		QuestController.StartQuest(NewQuest("quest"));
		Engine.Step(2);
		// Starting the quest after that tick still leaves the level Running.
		Assert.Equal(Status.Running, level.status);

		// Door registers "Room" with an empty loader. Exiting through it is the room load that
		// lets the level reach Success within four frames.
		Gameplay.Instance.Navigator.ExitDoor(Gameplay.Instance.Hero, Door("Room", Vector3.zero));
		Engine.Step(4);
		Assert.Equal(Status.Success, level.status);
	}

	[Fact]
	public void GoToDoorTakesTheHeroToTheRoomAndMoveWalksIt()
	{
		Boot();
		Hero hero = Gameplay.Instance.Hero;
		GoToDoor door = Task<GoToDoor>();
		door.NextDoorNode = Door("Room", new Vector3(3, 1, 0));
		// With WaitUntilDone set, Success within 300 frames means the whole transition has
		// finished. So the hero ends at the door position (3, 1, 0) with the fade fully opaque.
		door.WaitUntilDone.value = true;
		Assert.Equal(Status.Success, Run(door, 300));
		Assert.Equal(Hero.TransitionType.Exiting, hero.TransitionState);
		Assert.Equal(1f, BeltenixGame.Instance.Transitions.Fade.color.a);
		Assert.Equal("Room", Gameplay.Instance.Navigator.CurrentRoom.SceneName);
		Assert.Equal(new Vector3(3, 1, 0), hero.transform.position);

		HeroScriptedMove move = Task<HeroScriptedMove>();
		// A new object sits at the origin, so the hero walks from (3, 1, 0) back to near zero. The
		// 0.1 bound allows for stopping short.
		move.Target.value = new GameObject("Target");
		Assert.Equal(Status.Success, Run(move, 300));
		Assert.True(hero.transform.position.magnitude < 0.1f);
	}

	[Fact]
	public void SpawnPickupClonesTheBouncerAtThePoint()
	{
		Bouncer prefab = Add<Bouncer>(new GameObject("Drop", typeof(Rigidbody2D)));
		prefab.EnableAfterBounce = new GameObject("Shown");
		prefab.EnableAfterBounce.transform.SetParent(prefab.transform, false);
		SpawnPickup spawn = Task<SpawnPickup>();
		// The task clones overrideAgent, so the clone takes Unity's default name "Drop(Clone)".
		spawn.overrideAgent.value = prefab.gameObject;
		spawn.SpawnPosition.value = new GameObject("At");
		spawn.SpawnPosition.value.transform.position = new Vector3(5, 5, 0);
		spawn.BounceDirection.value = new Vector2(-1, 0);
		Assert.Equal(Status.Success, Run(spawn));
		Transform clone = GameObject.Find("Drop(Clone)").transform;
		Assert.Equal(new Vector3(5, 5, 0), clone.position);
		Engine.Step(5);
		// The bounce direction (-1, 0) should move the clone left along x only, so y stays at 5.
		Assert.True(clone.position.x < 5f && clone.position.y == 5f);
	}

	[Fact]
	public void DollyTasksFollowSetThePackageAndDeliver()
	{
		Boot();
		FollowHeroPlatform dolly = Add<FollowHeroPlatform>(new GameObject("Dolly"));
		dolly.PackageSprite = Add<SpriteRenderer>(new GameObject("Package"));
		IsDollyFollowing following = Add<IsDollyFollowing>(dolly.gameObject);
		// The same check runs twice. It fails before SetDollyToFollow and succeeds after it. Each
		// Run adds another tree to the dolly object.
		Assert.Equal(Status.Failure, Run(following));
		Assert.Equal(Status.Success, Run(Add<SetDollyToFollow>(dolly.gameObject)));
		Assert.Equal(Status.Success, Run(following));

		SetDollyPackageSprite package = Add<SetDollyPackageSprite>(dolly.gameObject);
		package.NewSprite = new Sprite();
		Run(package);
		Assert.Same(package.NewSprite, dolly.PackageSprite.sprite);
		DeliverDolly deliver = Add<DeliverDolly>(dolly.gameObject);
		deliver.Location.value = new GameObject("Porch");
		deliver.Location.value.transform.position = new Vector3(4, 4, 0);
		Assert.Equal(Status.Success, Run(deliver));
		// 240 frames leave room for the dolly to travel to the porch at (4, 4, 0).
		Engine.Step(240);
		Assert.Equal(FollowHeroPlatform.State.Arrived, dolly.CurrentState);
		Assert.Equal(new Vector3(4, 4, 0), dolly.transform.position);
	}

	[Fact]
	public void ResetChargeGateEmptiesTheGate()
	{
		ChargeGate gate = Add<ChargeGate>(new GameObject("Gate"));
		// A nonzero charge makes the reset observable.
		gate.Charge = 0.8f;
		ResetChargeGate reset = Task<ResetChargeGate>();
		reset.ChargeGate.value = gate.gameObject;
		Assert.Equal(Status.Success, Run(reset));
		Assert.Equal(0f, gate.Charge);
	}

	[Fact]
	public void CustomizerSearchAddsAllUnderConditionObjects()
	{
		WorldCustomizer customizer = Add<WorldCustomizer>(new GameObject("Room"));
		GameObject hidden = new GameObject("Hidden");
		GameObject child = new GameObject("Child");
		child.transform.SetParent(hidden.transform, false);
		hidden.SetActive(false);
		ChargeGate hiddenGate = Add<ChargeGate>(child);
		BlinkOut blink = Add<BlinkOut>(child);
		ChargeGate shownGate = Add<ChargeGate>(new GameObject("Gate"));
		QuestCondition condition = new QuestCondition();
		condition.Objects.Add(hidden);
		condition.Objects.Add(shownGate.gameObject);
		customizer.Channels.Add(new WorldCustomizer.Channel { Conditions = { condition } });

		// The hierarchy lists the root first, then its child, even while the root is inactive.
		Assert.Equal(new[] { hidden.transform, child.transform }, SceneUtil.GetFullHierarchy(hidden.transform));
		// The gate on the inactive child is found, and so is the directly listed gate, in the
		// order the condition lists them.
		Assert.Equal(new[] { hiddenGate, shownGate }, SceneUtil.FindWorldCustomizerObjectsOfType<ChargeGate>());
		Assert.Equal(new IPausable[] { blink }, SceneUtil.FindWorldCustomizerInterfacesOfType<IPausable>());
	}
}
