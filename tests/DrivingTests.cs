/*
 * The constructor boots the game and switches it to driving mode. It then builds a lane grid with
 * the hero car and two enemy cars, all on the Cars layer. Car places a grid navigator at a lane
 * and slot that only Cars-layer objects can block. Run puts a task as the only leaf of a fresh
 * tree on the given object, steps one frame and reads the leaf's status. It then disables the
 * tree, since later steps would otherwise keep ticking it.
 */
using BELTENIX;
using BELTENIX.Driving;
using NodeCanvas;
using NodeCanvas.Actions;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Conditions;
using NodeCanvas.Framework;
using UnityEngine;
using Xunit;

/// <summary>
/// A driving scene on a 3-lane grid: the hero car in lane 1 slot 2, enemy car A below it, enemy car B in
/// lane 2 slot 1. Cars block cars.
/// </summary>
public class DrivingTests : GameTest
{
	private readonly DrivingTarget grid;
	private readonly HeroCar hero;
	private readonly DrivingGridNavigator a;
	private readonly DrivingGridNavigator b;

	public DrivingTests()
	{
		Boot();
		// The game mode is set before the cars are built.
		Gameplay.Instance.GameMode = GameMode.Driving;
		grid = new GameObject("Grid").AddComponent<DrivingTarget>();
		hero = Car("Cars", 1, 2).gameObject.AddComponent<HeroCar>();
		a = Car("Cars", 0, 2);
		b = Car("Cars", 2, 1);
		a.gameObject.AddComponent<DrivingEnemy>();
		b.gameObject.AddComponent<DrivingEnemy>();
	}

	private DrivingGridNavigator Car(string layer, int lane, int slot)
	{
		GameObject go = new GameObject(layer);
		go.layer = LayerMask.NameToLayer(layer);
		go.transform.position = grid.GetPosition(lane, slot);
		DrivingGridNavigator navigator = go.AddComponent<DrivingGridNavigator>();
		navigator.Lane = lane;
		navigator.Slot = slot;
		// Only the Cars layer blocks, so objects on other layers do not stop a move.
		navigator.ObstacleMask = LayerMask.GetMask("Cars");
		return navigator;
	}

	/// <summary>Runs the task for one frame as the leaf of a behaviour tree on the object.</summary>
	private static Status Run<T>(Component owner, System.Action<T> set = null) where T : Task
	{
		GameObject go = owner.gameObject;
		T task = go.AddComponent<T>();
		set?.Invoke(task);
		BehaviourTree tree = go.AddComponent<BehaviourTree>();
		tree.root = Leaf(task);
		Engine.Step();
		// Each Run adds another tree to the same object, so the old one is switched off here.
		tree.enabled = false;
		return tree.root.status;
	}

	[Fact]
	public void LaneTasksRefuseABlockedLaneAndTakeAFreeOne()
	{
		// Moving car A up would put it in lane 1 slot 2, where the hero sits, so that fails. Car
		// B's move toward the hero's lane takes it from lane 2 to lane 1, which is free at slot 1.
		Assert.Equal(Status.Failure, Run<ChangeLane>(a, t => t.Up = true));
		Assert.Equal(Status.Success, Run<MoveTowardsHeroLane>(b));
		Assert.Equal(new[] { 0, 1 }, new[] { a.Lane, b.Lane });
		Assert.Equal(Status.Failure, Run<MoveUpDown>(b));
		Engine.Step(30);
		// 30 frames let car B finish sliding into its new cell.
		Assert.Equal(grid.GetPosition(1, 1), b.transform.position);
	}

	[Fact]
	public void MovesStayOnTheGridAndOnlyTheMaskBlocks()
	{
		// Lane 0 is the bottom edge, so car A cannot move down.
		Assert.False(a.TryMove(DirectionType.Down));
		// A fixed seed makes MoveUpDown pick the same direction on every run.
		Random.InitState(1);
		Assert.Equal(Status.Success, Run<MoveUpDown>(b));
		Assert.Equal(1, b.Lane);
		Engine.Step(30);
		// These cells are on the Props layer, which the navigator's mask does not include.
		Car("Props", 0, 1);
		Car("Props", 2, 1);
		Assert.Equal(Status.Failure, Run<MoveUpDown>(b));
		Assert.Equal(LayerMask.GetMask("Cars"), (int)b.ObstacleMask);
		// The mask is still Cars only, so car B can still move up into the lane that holds a prop.
		Assert.True(b.TryMove(DirectionType.Up));
	}

	[Fact]
	public void TruckTakesItsSlotAndTheRoadStopsLooping()
	{
		Truck truck = Car("Cars", 0, 0).gameObject.AddComponent<Truck>();
		SimpleLoopingSection road = new GameObject("Road").AddComponent<SimpleLoopingSection>();
		// The truck is told to go to slot 4, and the road is told to stop looping.
		Assert.Equal(Status.Success, Run<SetTargetSlot>(truck, t => t.Slot.value = 4));
		Assert.Equal(Status.Success, Run<SetShouldLoop>(road, t => t.ShouldLoop.value = false));
		Engine.Step(150);
		Assert.Equal(grid.GetPosition(0, 4), truck.transform.position);
		// After 150 frames the truck has reached its slot, and the road has scrolled past its own
		// length.
		Assert.True(road.transform.position.x < -road.Length);
	}

	[Fact]
	public void ConditionsReadTheGrid()
	{
		hero.RocketAmmo = 2;
		Assert.Equal(Status.Success, Run<CheckRocketAmmo>(hero, t => t.Threshold.value = 2));
		// Car B is in a higher lane than the hero, and car A in a lower one.
		Assert.Equal(Status.Success, Run<IsAboveHero>(b));
		Assert.Equal(Status.Failure, Run<IsAboveHero>(hero));
		Assert.Equal(Status.Success, Run<IsBelowHero>(a));
		// Car B is behind the hero because its slot 1 is lower than the hero's slot 2; once the
		// hero boosts, the check fails.
		Assert.Equal(Status.Success, Run<IsBehindHero>(b));
		hero.IsBoosting = true;
		Assert.Equal(Status.Failure, Run<IsBehindHero>(b));
		// The hero occupies the lane above car A.
		Assert.Equal(Status.Failure, Run<IsLaneClear>(a, t => t.Above = true));
		Assert.Equal(Status.Success, Run<IsLaneClear>(b));
		Car("Cars", 1, 3);
		Assert.Equal(Status.Failure, Run<IsObstacleAhead>(hero));
		Car("Obstacles", 1, 3);
		// A Cars-layer car in the next slot does not count as an obstacle ahead, but one on the
		// Obstacles layer does.
		Assert.Equal(Status.Success, Run<IsObstacleAhead>(hero));
		b.WasShoved = true;
		Assert.Equal(Status.Success, Run<WasShoved>(b));
	}

	[Fact]
	public void GodModeInDrivingRefillsAndGuardsTheHeroCar()
	{
		hero.Health.Hurt(4);
		hero.RocketAmmo = 0;
		// Turning god mode on refills the car's health and rockets, and damage taken while it is
		// on leaves health at its maximum.
		Cheats.ToggleGodMode();
		hero.Health.Hurt(3);
		Assert.Equal(hero.Health.MaxValue, hero.Health.Value);
		Assert.Equal(hero.MaxRocketAmmo, hero.RocketAmmo);
		// The gameplay hero does not become invincible in driving mode.
		Assert.False(Gameplay.Instance.Hero.Health.Invincible);
		Cheats.ToggleGodMode();
		hero.Health.Hurt(3);
		// After god mode is turned off, damage counts again, starting from the refilled maximum.
		Assert.Equal(hero.Health.MaxValue - 3, hero.Health.Value);
	}
}
