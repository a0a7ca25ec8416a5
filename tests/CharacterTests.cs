using BELTENIX;
using BELTENIX.Battles;
using NodeCanvas;
using NodeCanvas.Actions;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Framework;
using UnityEngine;
using Xunit;

/// <summary>
/// The booted game plus helpers that run a task in a behaviour tree on its agent.
/// </summary>
public abstract class CharacterTest : GameTest
{
	/// <summary>
	/// Read once in the constructor, so after a level restart it still names the hero from before;
	/// RestartReloadsTheLevelInTheSameGameMode reads Gameplay.Instance again for that reason.
	/// </summary>
	protected readonly Hero hero;

	protected CharacterTest()
	{
		Boot();
		hero = Gameplay.Instance.Hero;
	}

	protected static T Add<T>(Component owner) where T : Component
	{
		return owner.gameObject.AddComponent<T>();
	}

	protected static BehaviourTree Tree(Component owner, Node root)
	{
		BehaviourTree tree = Add<BehaviourTree>(owner);
		tree.root = root;
		return tree;
	}

	/// <summary>Runs the task as the root of a new tree on the owner until it ends, at most frames; the tree is then stopped.</summary>
	protected static Status Run(Component owner, Task task, int frames = 1)
	{
		Node leaf = Leaf(task);
		BehaviourTree tree = Tree(owner, leaf);
		// The leaf is checked before each step, so a task that ends in its first frame costs one
		// step. A task that never ends gives Running once frames run out, as CircleHero does after
		// 180 frames.
		for (int i = 0; i < frames && leaf.status != Status.Failure && leaf.status != Status.Success; i++) Engine.Step();
		// The status is read before the tree is disabled and stopped, so Run reports the leaf as
		// it stood after the last step, not as the stop leaves it.
		Status status = leaf.status;
		tree.enabled = false;
		tree.StopGraph();
		Object.Destroy(tree);
		return status;
	}

	protected static Enemy MakeEnemy(float x, float y = 0f, Transform parent = null)
	{
		GameObject go = new GameObject("Enemy", typeof(Collider2D));
		if (parent != null)
		{
			// An enemy placed under a parent starts inactive.
			// BattleStartsEndsAndIsDefeatedWhenItsEnemiesDie expects StartBattle to switch such
			// enemies on.
			go.SetActive(false);
			go.transform.SetParent(parent, false);
		}
		// Position is set after parenting and through the world-space setter, so x and y are world
		// coordinates whatever the parent's offset.
		go.transform.position = new Vector3(x, y, 0f);
		return go.AddComponent<Enemy>();
	}

	protected static void Walkable()
	{
		// The area is the rectangle x -8 to 8, y -3 to 2. CombatTests depends on those edges: a
		// spawn asked for at y 6 lands at y 2, and a walk to y 5 fails.
		new GameObject("Walkable").AddComponent<PolyNav2D>().points.AddRange(new[] { new Vector2(-8, -3), new Vector2(8, -3), new Vector2(8, 2), new Vector2(-8, 2) });
	}

	/// <summary>
	/// The key is down for one frame and up for the next, so a reader of the press frame sees it
	/// once, and the next Key call starts from a released key.
	/// </summary>
	protected static void Key(KeyCode key)
	{
		Input.PressKey(key);
		Engine.Step();
		Input.ReleaseKey(key);
		Engine.Step();
	}

	protected static bool InState(Entity entity, string key)
	{
		// True only for the exact state object registered under that key.
		return entity.State == entity.StatesByKey[key];
	}
}

public class CharacterTests : CharacterTest
{
	[Fact]
	public void HealthTakesNoDamageWhileInvincibleAndAnEmptyOneDies()
	{
		Enemy enemy = MakeEnemy(3f);
		// Losing 4 and then healing 20 is expected to end at 10, not 26, so healing stops at full
		// health.
		enemy.Health.Hurt(4);
		enemy.Health.Heal(20);
		Assert.Equal(10, enemy.Health.Value);
		enemy.Health.Invincible = true;
		enemy.Hurt(null, 50, DamageType.None, ImpactSound.None);
		// Kill is held off by invincibility as well, since health is still 10 afterwards.
		enemy.Kill(hero.gameObject);
		Assert.Equal(10, enemy.Health.Value);
		enemy.Health.Invincible = false;
		enemy.Hurt(null, 50, DamageType.NoFlinch, ImpactSound.None);
		Assert.Equal(0, enemy.Health.Value);
		Assert.True(InState(enemy, "Dead"));
		// Once dead, the enemy must refuse a new state and stop being a valid target.
		Assert.False(enemy.SetState("Idle"));
		Assert.False(enemy.IsValidTarget());
		Engine.Step(61);
		Assert.True(enemy == null);
	}

	[Fact]
	public void AStateRaisesDoneAtItsEndAndExitedWhenLeftEarly()
	{
		Enemy enemy = MakeEnemy(3f);
		int done = 0, exited = 0;
		enemy.StatesByKey["Punch"].OnDone += () => done++;
		enemy.StatesByKey["Punch"].OnExited += () => exited++;
		enemy.SetState("Punch");
		Engine.Step(10);
		// Setting Punch again after 10 frames restarts it and raises neither event. Thirty-five
		// frames after that restart it is still running, and within 10 more it ends.
		enemy.SetState("Punch");
		Engine.Step(25);
		Assert.Equal(0, done + exited);
		Engine.Step(10);
		Assert.Equal(1, done);
		Assert.True(InState(enemy, "Idle"));
		enemy.SetState("Punch");
		// A knockdown cuts the punch short, so Exited fires instead of Done. Kick is then refused
		// while the enemy is knocked down.
		enemy.Hurt(null, 0, DamageType.Knockdown, ImpactSound.None);
		Assert.Equal(1, exited);
		Assert.False(enemy.SetState("Kick"));
	}

	[Fact]
	public void CheatKeysWorkInDebugBuildsOnly()
	{
		Key(KeyCode.H);
		// The booted game is expected to carry Cheats in a debug build: H costs the hero 1 health
		// (10 to 9) and U knocks him down.
		Assert.Equal(9, hero.Health.Value);
		Key(KeyCode.U);
		Assert.True(InState(hero, "Knockdown"));
		Object.Destroy(Object.FindObjectOfType<Cheats>());
		// The step lets the destroy take effect before a fresh Cheats is added.
		Engine.Step();
		Debug.isDebugBuild = false;
		Cheats cheats = Add<Cheats>(BeltenixGame.Instance);
		Key(KeyCode.H);
		Key(KeyCode.G);
		// Outside a debug build the new Cheats is expected to switch itself off, so H and G change
		// nothing.
		Assert.False(cheats.enabled);
		Assert.Equal(9, hero.Health.Value);
		Assert.False(hero.Health.Invincible);
	}

	[Fact]
	public void GodModeRefillsAndKeepsTheHeroFromHarm()
	{
		hero.Health.Hurt(5);
		Key(KeyCode.G);
		// G refills health from 5 to 10 and super to 3 and turns on invincibility, so the next H
		// costs nothing. A second G turns invincibility off, and H takes 1 again.
		Assert.Equal(10, hero.Health.Value);
		Assert.Equal(3f, hero.Super.Value);
		Key(KeyCode.H);
		Assert.Equal(10, hero.Health.Value);
		Key(KeyCode.G);
		Key(KeyCode.H);
		Assert.Equal(9, hero.Health.Value);
	}

	[Fact]
	public void RefillMaxDamageAndTurboCheats()
	{
		Key(KeyCode.O);
		Assert.Equal(3f, hero.Super.Value);
		Enemy enemy = MakeEnemy(0.6f);
		Key(KeyCode.F);
		hero.SetState("Punch");
		// After F, one punch over 15 frames is expected to kill an enemy standing 0.6 away.
		Engine.Step(15);
		Assert.True(InState(enemy, "Dead"));
		Key(KeyCode.R);
		// R toggles turbo: speed 12 and acceleration 120, then back to a speed of 3.
		Assert.Equal(12f, hero.Steering.MaxSpeed);
		Assert.Equal(120f, hero.Steering.MaxAcceleration);
		Key(KeyCode.R);
		Assert.Equal(3f, hero.Steering.MaxSpeed);
	}

	[Fact]
	public void KillAllEnemiesAndSuicideCheats()
	{
		Enemy[] enemies = { MakeEnemy(3f), MakeEnemy(-3f) };
		Key(KeyCode.Y);
		Assert.All(enemies, enemy => Assert.True(InState(enemy, "Dead")));
		Key(KeyCode.G);
		// Suicide is expected to kill the hero even with god mode on from the G just before.
		Cheats.Suicide();
		Assert.True(InState(hero, "Dead"));
	}

	[Fact]
	public void RestartReloadsTheLevelInTheSameGameMode()
	{
		Gameplay gameplay = Gameplay.Instance;
		gameplay.GameMode = GameMode.Driving;
		Key(KeyCode.X);
		// The extra step lets the reload finish. The old Gameplay is expected to be destroyed and
		// the new one to keep Driving mode.
		Engine.Step();
		Assert.True(gameplay == null);
		Assert.Equal(GameMode.Driving, Gameplay.Instance.GameMode);
	}

	[Fact]
	public void EmptyHeroSuperBarDrainsTheTanks()
	{
		hero.Super.FillAllTanks();
		// Draining all tanks is expected to finish within the single frame Run allows by default.
		Assert.Equal(Status.Success, Run(hero, Add<EmptyHeroSuperBar>(hero)));
		Assert.Equal(0f, hero.Super.Value);
	}
}
