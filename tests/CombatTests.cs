using BELTENIX;
using BELTENIX.Battles;
using BELTENIX.Easter;
using NodeCanvas.Actions;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Conditions;
using NodeCanvas.Framework;
using NodeCanvas.Variables;
using UnityEngine;
using Xunit;

public class CombatTests : CharacterTest
{
	private static BBGameObject Var(Component c)
	{
		return new BBGameObject { value = c.gameObject };
	}

	/// <summary>A battle enemy whose tree takes a token, walks to its attack spot and punches.</summary>
	private static Enemy Fighter(Battle battle, float x)
	{
		// Parenting under the battle starts the enemy inactive (see MakeEnemy) and makes it one of
		// that battle's enemies.
		Enemy enemy = MakeEnemy(x, 0f, battle.transform);
		RequestAttackToken token = Add<RequestAttackToken>(enemy);
		LevelLogicNode then = Add<LevelLogicNode>(enemy);
		SetState punch = Add<SetState>(enemy);
		punch.StateKey = "Punch";
		then.Connect(Leaf(Add<GoToAttackLocation>(enemy)));
		then.Connect(Leaf(punch));
		// The token request is the root of the tree, above the walk and the punch.
		token.Connect(then);
		Tree(enemy, token);
		return enemy;
	}

	[Fact]
	public void PointsBehindBesideAndNearTheTarget()
	{
		Enemy enemy = MakeEnemy(4f);
		ChangeSide behind = Add<ChangeSide>(enemy);
		HorizontalNearObject beside = Add<HorizontalNearObject>(enemy);
		PointNearObject near = Add<PointNearObject>(enemy);
		behind.Target = beside.Target = near.Target = Var(hero);
		behind.MinRadius = behind.MaxRadius = beside.MinRadius = beside.MaxRadius = 2f;
		near.MinRadius = 1f;
		near.MaxRadius = 3f;
		Run(enemy, behind);
		Run(enemy, beside);
		Run(enemy, near);
		// With the enemy at x 4 and the hero at the origin, behind is expected at exactly (-2, 0),
		// on the hero's far side at radius 2. Beside may fall on either side, and near anywhere 1
		// to 3 away.
		Assert.Equal(new Vector2(-2f, 0f), behind.SaveAs.value);
		Assert.Equal(2f, Mathf.Abs(beside.SaveAs.value.x));
		Assert.InRange(near.SaveAs.value.magnitude, 1f, 3f);
	}

	[Fact]
	public void CircleHeroKeepsItsRadiusUntilStopped()
	{
		Enemy enemy = MakeEnemy(4f);
		// CircleHero never ends by itself, so 180 frames give Running. By then the enemy circles
		// at about 2 from the origin, and once Run stops the tree, steering slot 1 has no target.
		Assert.Equal(Status.Running, Run(enemy, Add<CircleHero>(enemy), 180));
		Assert.InRange(enemy.transform.position.magnitude, 1.9f, 2.1f);
		Assert.Null(enemy.SteeringBehaviourSlots[1].Target);
	}

	[Fact]
	public void EnemyWalksToItsAttackSpotOrToTheHerosY()
	{
		Walkable();
		Enemy enemy = MakeEnemy(4f, 1f);
		// Up to 300 frames are allowed for the walk, and the following InAttackRange must then
		// pass in a single frame.
		Assert.Equal(Status.Success, Run(enemy, Add<GoToAttackLocation>(enemy), 300));
		Assert.Equal(Status.Success, Run(enemy, Add<InAttackRange>(enemy)));
		hero.transform.position = new Vector3(0f, -2f, 0f);
		Assert.Equal(Status.Success, Run(enemy, Add<GoToAttackY>(enemy), 300));
		// With the hero moved to y -2, GoToAttackY is expected to end within 0.5 of that y.
		Assert.InRange(enemy.transform.position.y, -2.5f, -1.5f);
		GoToLocation away = Add<GoToLocation>(enemy);
		away.LocationPoint = new Vector2(0f, 5f);
		// y 5 lies outside the walkable top edge at y 2, so the walk is expected to fail in its
		// single frame.
		Assert.Equal(Status.Failure, Run(enemy, away));
		// Inserting after (8, 2) cuts a notch into the top of the area: the edge drops to y -1
		// between x -2 and 2. A straight walk along y 1 from x -5 to 5 is then blocked, so the
		// enemy must route below the notch, given 600 frames, and end within 0.1 of the goal.
		PolyNav2D.current.points.InsertRange(3, new[] { new Vector2(2, 2), new Vector2(2, -1), new Vector2(-2, -1), new Vector2(-2, 2) });
		enemy.transform.position = new Vector3(-5f, 1f, 0f);
		GoToLocation around = Add<GoToLocation>(enemy);
		around.LocationPoint = new Vector2(5f, 1f);
		Assert.Equal(Status.Success, Run(enemy, around, 600));
		Assert.InRange((enemy.transform.position.XY() - around.LocationPoint.value).magnitude, 0f, 0.1f);
	}

	[Fact]
	public void FindAILocationKeepsThoseNearTheHeroOnScreen()
	{
		GameObject parent = new GameObject("Locations");
		foreach (float x in new[] { 1f, 6f, 40f })
		{
			GameObject location = new GameObject("L" + x, typeof(AILocation));
			location.transform.SetParent(parent.transform, false);
			location.transform.position = new Vector3(x, 0f, 0f);
		}
		FindAILocation find = Add<FindAILocation>(hero);
		find.AILocationsParent = new BBGameObject { value = parent };
		find.FilterMode = FindAILocation.Mode.NearHero;
		// Of the locations at x 1, 6 and 40, the one nearest the hero is expected, at x 1.
		Assert.Equal(Status.Success, Run(hero, find));
		Assert.Equal("L1", find.SaveAs.value.name);
		find.FilterMode = FindAILocation.Mode.AwayFromHero;
		find.HeroRadius = 10f;
		// Only x 40 lies beyond a radius of 10, and the test still expects failure, since that
		// location is far off screen.
		Assert.Equal(Status.Failure, Run(hero, find));
	}

	[Fact]
	public void KillAllEnemiesKillsOrRemovesThem()
	{
		Enemy enemy = MakeEnemy(3f);
		Run(hero, Add<KillAllEnemies>(hero));
		// By default the enemy is only killed and left in its Dead state.
		Assert.True(InState(enemy, "Dead"));
		KillAllEnemies instant = Add<KillAllEnemies>(hero);
		instant.Instant = true;
		enemy = MakeEnemy(3f);
		// Instant removes the enemy outright within the single frame.
		Run(hero, instant);
		Assert.True(enemy == null);
	}

	[Fact]
	public void LookAtHeroAndSetFacingDirectionTurnTheCharacter()
	{
		Enemy enemy = MakeEnemy(3f);
		Run(enemy, Add<LookAtHero>(enemy));
		// The enemy at x 3 turns left toward the hero, shown as a negative x scale.
		Assert.True(enemy.transform.localScale.x < 0f);
		Npc npc = new GameObject("Npc").AddComponent<Npc>();
		SetFacingDirection face = Add<SetFacingDirection>(npc);
		face.Character = Var(npc);
		face.Direction = new Vector2(-1f, 0f);
		Run(npc, face);
		Assert.True(npc.transform.localScale.x < 0f);
	}

	[Fact]
	public void SettersReachTheAgentAndTheGameplay()
	{
		BossDarrell darrell = new GameObject("Darrell", typeof(Collider2D)).AddComponent<BossDarrell>();
		SetSlamVulnerableDuration slam = Add<SetSlamVulnerableDuration>(darrell);
		slam.NewDuration = 0f;
		SetMaxSpeed speed = Add<SetMaxSpeed>(darrell);
		speed.NewMax = 6f;
		SetEnemyTarget target = Add<SetEnemyTarget>(darrell);
		target.EnemyTarget = Var(darrell);
		Run(darrell, slam);
		Run(darrell, speed);
		Run(darrell, target);
		SetState vulnerable = Add<SetState>(darrell);
		vulnerable.StateKey = "Vulnerable";
		// With the slam-vulnerable duration set to 0, the Vulnerable state is expected to end
		// within 5 frames.
		Assert.Equal(Status.Success, Run(darrell, vulnerable, 5));
		Assert.Equal(6f, darrell.Steering.MaxSpeed);
		Assert.Same(darrell, Gameplay.Instance.EnemyTarget);
		BossBoxMax box = new GameObject("BoxMax", typeof(Collider2D)).AddComponent<BossBoxMax>();
		SetTeleportTarget teleport = Add<SetTeleportTarget>(box);
		teleport.TeleportTarget = Var(hero);
		Run(box, teleport);
		Assert.Same(hero.transform, box.TeleportTarget);
	}

	[Fact]
	public void SetStateSucceedsWhenTheStateEndsAndFailsWhenLeft()
	{
		Enemy enemy = MakeEnemy(3f);
		SetState punch = Add<SetState>(enemy);
		punch.StateKey = "Punch";
		// The punch must end within 60 frames, and Time.time is then expected between 0.5 and
		// 0.55.
		Assert.Equal(Status.Success, Run(enemy, punch, 60));
		Assert.InRange(Time.time, 0.5f, 0.55f);
		// The Punch task is reused as a new tree's leaf that is left running, unlike Run's trees,
		// so the hit below can interrupt it.
		Node leaf = Tree(enemy, Leaf(punch)).root;
		Engine.Step(5);
		Assert.Equal(Status.Success, Run(enemy, Add<IsInState>(enemy)));
		enemy.Hurt(null, 1, DamageType.None, ImpactSound.None);
		Engine.Step();
		// Any hit, even one of 1 damage, leaves the punch early, and SetState then reports
		// Failure.
		Assert.Equal(Status.Failure, leaf.status);
	}

	[Fact]
	public void SpawnsPooledEnemiesOnFreePointsAndInTheWalkableArea()
	{
		Walkable();
		Enemy template = MakeEnemy(0f, -2.5f);
		Transform level = new GameObject("Level").transform;
		// The child P at the level's origin is the single spawn point the positions parent offers.
		new GameObject("P").transform.SetParent(level, false);
		SpawnEnemies spawns = Add<SpawnEnemies>(level);
		spawns.overrideAgent = Var(template);
		spawns.PositionsParent = Var(level);
		spawns.SpawnAnimation = true;
		Assert.Equal(Status.Success, Run(level, spawns));
		Enemy clone = spawns.saveCloneAs.value.GetComponent<Enemy>();
		Engine.Step();
		// With SpawnAnimation on, the clone is in its Spawn state one step after appearing.
		Assert.True(InState(clone, "Spawn"));
		SpawnEnemy spawn = Add<SpawnEnemy>(level);
		spawn.overrideAgent = Var(template);
		spawn.Position = new Vector2(1f, 6f);
		Assert.Equal(Status.Success, Run(level, spawn));
		// y 6 is clamped to the walkable top edge, giving (1, 2).
		Assert.Equal(new Vector3(1f, 2f, 0f), spawn.saveCloneAs.value.transform.position);
		Engine.Step(4);
		// Three enemies: the template and two clones, the template counted among them.
		Assert.Equal(3, Object.FindObjectsOfType<Enemy>().Length);
		// The only spawn point is already taken by the first clone, so a second SpawnEnemies is
		// expected to fail.
		Assert.Equal(Status.Failure, Run(level, spawns));
	}

	[Fact]
	public void BattleStartsEndsAndIsDefeatedWhenItsEnemiesDie()
	{
		Battle battle = new GameObject("Battle").AddComponent<Battle>();
		Enemy enemy = MakeEnemy(3f, 0f, battle.transform);
		BattleEventListener defeated = Add<BattleEventListener>(hero);
		StartBattle start = Add<StartBattle>(hero);
		defeated.Battle = start.Battle = Var(battle);
		// Before the battle starts, its enemy is inactive and does not count.
		Assert.Equal(Status.Success, Run(hero, Add<CheckNoEnemies>(hero)));
		Run(hero, start);
		Assert.True(enemy.gameObject.activeSelf);
		Assert.Equal(Status.Failure, Run(hero, Add<CheckNoEnemies>(hero)));
		// The defeated listener fails while an enemy lives and succeeds once it is killed.
		Assert.Equal(Status.Failure, Run(hero, defeated));
		enemy.Kill(hero.gameObject);
		Assert.Equal(Status.Success, Run(hero, defeated));
		Battle other = new GameObject("Other").AddComponent<Battle>();
		EndBattle end = Add<EndBattle>(hero);
		end.Battle = Var(other);
		// A battle with no enemies, once ended, is expected to be Defeated.
		Run(hero, end);
		Assert.Equal(DefeatableState.Defeated, other.State);
	}

	[Fact]
	public void CombatConditions()
	{
		Enemy enemy = MakeEnemy(0.6f);
		// A negative x scale turns the enemy left, toward the hero at the origin, 0.6 away.
		enemy.transform.localScale = new Vector3(-1f, 1f, 1f);
		Assert.Equal(Status.Success, Run(enemy, Add<AtAttackY>(enemy)));
		Assert.Equal(Status.Success, Run(enemy, Add<CanAttack>(enemy)));
		Assert.Equal(Status.Success, Run(enemy, Add<InAttackRange>(enemy)));
		CheckHealth health = Add<CheckHealth>(enemy);
		Assert.Equal(Status.Failure, Run(enemy, health));
		// 6 damage leaves 4 of 10 health, where CheckHealth's default check is expected to pass.
		// The knockdown is expected to stop CanAttack.
		enemy.Hurt(null, 6, DamageType.Knockdown, ImpactSound.None);
		Assert.Equal(Status.Success, Run(enemy, health));
		Assert.Equal(Status.Failure, Run(enemy, Add<CanAttack>(enemy)));
		enemy.transform.position = new Vector3(0.6f, 1f, 0f);
		// One unit off the hero's y, both the attack-y and the range checks fail.
		Assert.Equal(Status.Failure, Run(enemy, Add<AtAttackY>(enemy)));
		Assert.Equal(Status.Failure, Run(enemy, Add<InAttackRange>(enemy)));
		Prop crate = new GameObject("Crate").AddComponent<Prop>();
		FriendlyIsAlive alive = Add<FriendlyIsAlive>(crate);
		Assert.Equal(Status.Success, Run(crate, alive));
		crate.Health.Hurt(10);
		Assert.Equal(Status.Failure, Run(crate, alive));
		DetectMove move = Add<DetectMove>(hero);
		// The touch moves 60 to the right between two frames, which DetectMove is expected to
		// report. After the touch ends it reports nothing.
		Input.BeginTouch(0, new Vector2(100f, 100f));
		Engine.Step();
		Input.MoveTouch(0, new Vector2(160f, 100f));
		Engine.Step();
		Assert.Equal(Status.Success, Run(hero, move));
		Input.EndTouch(0);
		Engine.Step();
		Assert.Equal(Status.Failure, Run(hero, move));
	}

	[Fact]
	public void OneAttackTokenLetsOneEnemyAttackAtATime()
	{
		Walkable();
		Battle battle = new GameObject("Battle").AddComponent<Battle>();
		Enemy first = Fighter(battle, 4f);
		Enemy second = Fighter(battle, -4f);
		// Both enemies are expected to compete for the battle's one token by default.
		battle.TryBeginBattle();
		Engine.Step(120);
		Enemy holder = Mathf.Abs(first.transform.position.x) < 1f ? first : second;
		Enemy waiting = holder == first ? second : first;
		Assert.InRange(Mathf.Abs(holder.transform.position.x), 0.5f, 0.7f);
		// The enemy without a token is expected to stay exactly at its start, 4 from the hero.
		Assert.Equal(4f, Mathf.Abs(waiting.transform.position.x));
		Assert.True(hero.Health.Value < 10);
		// The holder's death is expected to free its token for the waiting enemy, which then
		// closes to attack range.
		holder.Kill(hero.gameObject);
		Engine.Step(120);
		Assert.InRange(Mathf.Abs(waiting.transform.position.x), 0.5f, 0.7f);
	}

	[Fact]
	public void SwitchingAnEnemysTreeOffReturnsItsToken()
	{
		Walkable();
		Battle battle = new GameObject("Battle").AddComponent<Battle>();
		Enemy first = Fighter(battle, 4f);
		battle.TryBeginBattle();
		Engine.Step(20);
		// After 20 frames the fighter holds the only token, so another request fails.
		Assert.False(battle.RequestTokens(1));
		SetBehaviourTreeEnabled off = Add<SetBehaviourTreeEnabled>(first);
		Run(first, off);
		Assert.False(first.IsBehaviourTreeEnabled);
		// Switching the tree off gives the token back, and the enemy is expected to move less than
		// 0.2 in the next 30 frames.
		Assert.True(battle.RequestTokens(1));
		Vector3 stopped = first.transform.position;
		Engine.Step(30);
		Assert.True(Vector3.Distance(stopped, first.transform.position) < 0.2f);
		// The same task on the hero is expected to fail.
		Assert.Equal(Status.Failure, Run(hero, Add<SetBehaviourTreeEnabled>(hero)));
	}

	[Fact]
	public void ARemovedEnemyReturnsItsToken()
	{
		Walkable();
		Battle battle = new GameObject("Battle").AddComponent<Battle>();
		Fighter(battle, 4f);
		battle.TryBeginBattle();
		Engine.Step(20);
		KillAllEnemies instant = Add<KillAllEnemies>(hero);
		instant.Instant = true;
		Run(hero, instant);
		// Removing the enemy outright must also return its token.
		Assert.True(battle.RequestTokens(1));
	}

	[Fact]
	public void BattleGrantsAllTheTokensAskedOrNone()
	{
		Battle battle = new GameObject("Battle").AddComponent<Battle>();
		battle.AttackTokens = 2;
		Assert.True(battle.RequestTokens(1));
		// A request for more tokens than are left fails without taking any, so the next request
		// for 1 still succeeds.
		Assert.False(battle.RequestTokens(2));
		Assert.True(battle.RequestTokens(1));
		battle.ReleaseTokens(1);
		Assert.True(battle.RequestTokens(1));
		battle.EndBattle(true);
		// Ending the battle frees every token, so both can be taken again.
		Assert.True(battle.RequestTokens(2));
	}
}
