#pragma warning disable 1591
namespace BELTENIX
{
	using BELTENIX.Items;
	using BELTENIX.Quests;
	using BELTENIX.UI.Hud;
	using BELTENIX.World;
	using UnityEngine;

	/// <summary>
	/// The gameplay scene's root; its parts are set by the scene.
	/// </summary>
	public class Gameplay : MonoBehaviour
	{
		public GameMode GameMode;
		public Hero Hero;
		public CameraController CameraController;
		public HudController Hud;
		public Navigator Navigator;
		public QuestController Quests;

		/// <summary>
		/// What the enemy AI attacks; the hero unless set otherwise.
		/// </summary>
		public Entity EnemyTarget;

		/// <summary>
		/// Set while an ad plays.
		/// </summary>
		public bool BlockPauseOnResume;

		public static Gameplay Instance { get; private set; }

		/// <summary>
		/// A new inventory holding the permanent and the running quest's inventories together.
		/// </summary>
		public IReadOnlyInventory MergedInventory
		{
			get
			{
				Inventory merged = new Inventory();
				foreach (InventoryType type in new[] { InventoryType.Permanent, InventoryType.QuestKeep, InventoryType.QuestRemove })
				{
					Inventory inventory = GetInventory(type);
					if (inventory != null)
					{
						merged.Add(inventory);
					}
				}
				return merged;
			}
		}

		/// <summary>
		/// Null for Merged, and for the quest inventories while no quest runs.
		/// </summary>
		public Inventory GetInventory(InventoryType type)
		{
			QuestRuntime quest = QuestController.ActiveQuestRuntime;
			switch (type)
			{
				case InventoryType.Permanent:
					return Hero.HeroProfile.Inventory;
				case InventoryType.QuestKeep:
					return quest == null ? null : quest.QuestKeepInventory;
				case InventoryType.QuestRemove:
					return quest == null ? null : quest.QuestRemoveInventory;
				default:
					return null;
			}
		}

		public IReadOnlyInventory GetReadOnlyInventory(InventoryType type)
		{
			return type == InventoryType.Merged ? MergedInventory : GetInventory(type);
		}

		private void Awake()
		{
			Instance = this;
			if (EnemyTarget == null) EnemyTarget = Hero;
		}

		private void OnDestroy()
		{
			if (Instance == this)
			{
				Instance = null;
			}
		}
	}
}
#pragma warning restore 1591
