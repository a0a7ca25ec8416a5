/*
 * Tests for pickups, inventories, save cheats, bouncing drops and the item tasks. Most of them
 * boot the game, build objects with the base class's helpers, and then walk the hero or step the
 * engine.
 */
using System.IO;
using BELTENIX;
using BELTENIX.Depth;
using BELTENIX.Items;
using BELTENIX.Items.Drops;
using BELTENIX.Items.Pickups;
using BELTENIX.Quests;
using BELTENIX.Saves;
using NodeCanvas.Actions;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Conditions;
using NodeCanvas.Framework;
using UnityEngine;
using Xunit;

public class ItemTests : WorldTest
{
	[Fact]
	public void PickupWalkedIntoGivesItsItemsWithTheDollyIfAsked()
	{
		Boot();
		NewItemData found = ScriptableObject.CreateInstance<NewItemData>();
		found.ItemID.Value = "found";
		found.Info.NameKey = "Hero";
		Item foundItem = Add<Item>(new GameObject("Found"));
		foundItem.Data = found;
		// The new item goes into the item database so the pickup and the quest listener can find
		// it by the id "found".
		ItemDatabase.Instance.Items.Add(foundItem);
		Pickup pickup = Trigger<Pickup>("Pickup", 2f);
		GameObject go = pickup.gameObject;
		pickup.Cleanup = go;
		// With RequireDolly set, the first walk-in shows a dialogue and keeps the pickup. The
		// quest listener, waiting on the ItemCollected event for "found", stays Running.
		pickup.RequireDolly = true;
		pickup.Inventory = new Inventory();
		pickup.Inventory[Coin] = 3;
		pickup.Inventory[found] = 1;
		QuestEventListener collected = Task<QuestEventListener>();
		collected.QuestEventType = QuestEventType.ItemCollected;
		collected.Key = "found";
		Node heard = Leaf(collected);
		Add<BehaviourTree>(collected.gameObject).root = heard;

		Walk(new Vector3(2, 0, 0));
		Assert.False(go == null);
		Assert.True(Gameplay.Instance.Hud.Dialogue.gameObject.activeSelf);
		Assert.Equal(Status.Running, heard.status);

		// With a following dolly, the hero walks back to the start and then onto the pickup again,
		// stopping once the listener succeeds.
		Add<FollowHeroPlatform>(new GameObject("Dolly")).StartFollowing();
		Walk(Vector3.zero);
		Walk(new Vector3(2, 0, 0), () => heard.status == Status.Success);
		Assert.Equal(Status.Success, heard.status);
		Inventory inventory = Gameplay.Instance.GetInventory(InventoryType.Permanent);
		Assert.Equal((3, 1), (inventory[Coin], inventory[found]));
		// The items land in the permanent inventory, the new-item panel shows, and the Cleanup
		// object is destroyed.
		Assert.True(Gameplay.Instance.Hud.NewItemPanel.gameObject.activeSelf);
		Assert.True(go == null);
	}

	[Fact]
	public void GivenCoinsAreSavedAndReadBackByANewRun()
	{
		Boot();
		Cheats.GiveCoins(25);
		Cheats.GiveSuperDiscs(2);
		SaveSystem.Instance.Save();

		string folder = Application.persistentDataPath;
		// A second ItemTests gets its own fresh state and temp folder, and disposing it resets the
		// engine and deletes that folder. Restoring the saved folder path afterwards makes the
		// next boot read the save as a new run of the game would.
		new ItemTests().Dispose();
		Application.persistentDataPath = folder;
		Boot();
		Inventory inventory = Gameplay.Instance.Hero.HeroProfile.Inventory;
		Assert.Equal((25, 2), (inventory[Coin], inventory[Disc]));
	}

	[Fact]
	public void SaveCheatsReplaceOrResetTheSlotAndWriteIt()
	{
		Boot();
		Hero hero = Gameplay.Instance.Hero;
		string file = Path.Combine(Application.persistentDataPath, "Save0.json");
		hero.Health.Hurt(2);
		Cheats.LoadDrivingSaveFile();
		// The driving save cheat heals the hero, sets 500 coins and writes the file for slot 0.
		Assert.Equal(hero.Health.MaxValue, hero.Health.Value);
		Assert.Equal(500, hero.HeroProfile.Inventory[Coin]);
		Assert.Contains("500", File.ReadAllText(file));

		Cheats.UnlockAllItems();
		Assert.Equal(99, hero.HeroProfile.Inventory[Disc]);
		Cheats.ResetCurrentSaveProfile();
		Assert.Equal(0, hero.HeroProfile.Inventory[Coin]);
		// Resetting the profile clears coins and rewrites the file without the 99 discs that
		// unlocking had given.
		Assert.DoesNotContain("99", File.ReadAllText(file));
	}

	[Fact]
	public void BouncerJumpsPausesAndShowsThePickupWhenLanded()
	{
		// A fixed seed keeps the bounce's random spread the same on every run.
		Random.InitState(1);
		GameObject go = new GameObject("Bouncer", typeof(Rigidbody2D));
		GameObject shown = new GameObject("Shown");
		shown.transform.SetParent(go.transform, false);
		ShadowController sprite = Add<ShadowController>(new GameObject("Sprite"));
		sprite.transform.SetParent(go.transform, false);
		Bouncer bouncer = Add<Bouncer>(go);
		bouncer.EnableAfterBounce = shown;
		bouncer.SpreadDirection = Vector2.right;

		Engine.Step(10);
		float x = go.transform.position.x;
		// Mid-bounce, the object has moved right, its shadow is lifted and the
		// enabled-after-bounce object is still hidden.
		Assert.True(x > 0f && sprite.ShadowHeight > 0f && !shown.activeSelf);
		PauseStack.Instance.Pause(PauseFlags.World);
		Engine.Step(10);
		// While the world is paused, the bouncer does not move.
		Assert.Equal(x, go.transform.position.x);
		PauseStack.Instance.Resume();
		Engine.Step(120);
		Assert.True(shown.activeSelf);
		Assert.Equal(0f, sprite.ShadowHeight);
		// Once landed, the object is shown and the shadow is back to zero, with x inside the
		// spread range.
		Assert.InRange(go.transform.position.x, 0.45f, 1.05f);

		// Paused before its first frame, then between its timer running out and its landing.
		Bouncer late = Add<Bouncer>(new GameObject("Late", typeof(Rigidbody2D)));
		late.EnableAfterBounce = new GameObject("Shown late");
		// Setting minimum and maximum spread to the same value fixes the distance.
		late.MinSpreadDistance = late.MaxSpreadDistance = late.SpreadSpeed;
		PauseStack.Instance.Pause(PauseFlags.World);
		PauseStack.Instance.Resume();
		Engine.Step(1, 1.5f);
		PauseStack.Instance.Pause(PauseFlags.World);
		PauseStack.Instance.Resume();
		Engine.Step(1);
		// The late bouncer still lands, shows its object and moves despite both pauses.
		Assert.True(late.EnableAfterBounce.activeSelf && late.transform.position != Vector3.zero);
	}

	[Fact]
	public void InventoryTasksAddSubtractAndCheck()
	{
		Boot();
		ModifyInventory add = Task<ModifyInventory>();
		add.Type = InventoryType.Permanent;
		add.Inventory[Coin] = 5;
		Assert.Equal(Status.Success, Run(add));
		ModifyInventory take = Task<ModifyInventory>();
		take.Mode = ModifyInventory.ModifyMode.Subtract;
		take.Type = InventoryType.Permanent;
		take.Inventory[Coin] = 2;
		// Adding 5 coins and then subtracting 2 leaves 3 coins in the permanent inventory.
		Assert.Equal(Status.Success, Run(take));
		InventoryContains has = Task<InventoryContains>();
		has.Inventory[Coin] = 3;
		Assert.Equal(Status.Success, Run(has));
		has.Inventory[Coin] = 4;
		// The check passes at 3 coins and fails at 4.
		Assert.Equal(Status.Failure, Run(has));
		ModifyInventory questItem = Task<ModifyInventory>();
		questItem.Inventory[Coin] = 1;
		// With Type left at its default, this add fails here.
		Assert.Equal(Status.Failure, Run(questItem));
	}

	[Fact]
	public void SubtractIsAllOrNothingAndMergedAddsQuestItems()
	{
		Boot();
		Inventory permanent = Gameplay.Instance.GetInventory(InventoryType.Permanent);
		permanent[Coin] = 5;
		permanent[Disc] = 1;
		Inventory cost = new Inventory();
		cost[Coin] = 2;
		cost[Disc] = 2;
		Assert.False(permanent.Contains(cost));
		// The cost includes two discs where only one is held, so the subtraction fails and takes
		// none of the coins either.
		Assert.False(permanent.Subtract(cost));
		Assert.Equal(5, permanent[Coin]);
		// Before any quest starts, the kept quest inventory is null.
		Assert.Null(Gameplay.Instance.GetInventory(InventoryType.QuestKeep));

		QuestController.StartQuest(NewQuest("quest"));
		Gameplay.Instance.GetInventory(InventoryType.QuestKeep)[Disc] = 1;
		// The merged inventory adds the quest-kept disc to the permanent one, so it covers two
		// discs.
		Assert.True(Gameplay.Instance.MergedInventory.Contains(cost));
		cost[Disc] = 1;
		Assert.True(permanent.Subtract(cost));
		// With the cost cut to one disc, the subtraction works: 5 minus 2 coins and 1 minus 1
		// disc.
		Assert.Equal((3, 0), (permanent[Coin], permanent[Disc]));
	}

	[Fact]
	public void DropItemsDropsTheMaskAtTheDropPoint()
	{
		Boot();
		Entity entity = Add<Entity>(new GameObject("Enemy"));
		entity.transform.position = new Vector3(1, 2, 0);
		entity.DropOffset = new Vector2(0, -1);
		DropItems drop = Add<DropItems>(entity.gameObject);
		drop.Mask = DropMask.Coin | DropMask.Collectible;
		Assert.Equal(Status.Success, Run(drop));
		Item[] items = Object.FindObjectsOfType<Item>();
		Assert.Equal(2, items.Length);
		// The drop point is the entity position (1, 2) plus the offset (0, -1), so both dropped
		// items, one for each mask flag, sit at (1, 1).
		Assert.All(items, item => Assert.Equal(new Vector3(1, 1, 0), item.transform.position));
	}
}
