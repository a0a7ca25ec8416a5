/*
 * Developer shortcuts that change the hero's health, super tanks, inventory, speed and damage, the
 * current save profile, the active quest and the enemies, plus a component whose Update maps keys
 * to many of them. The component disables itself in Awake unless the build is a debug build, so
 * the keys only work there. The public static methods have no such check. Most steps reach through
 * Gameplay.Instance and its Hero, so both must exist when a shortcut runs. The turbo state is a
 * static flag shared by ToggleTurbo and the level restart.
 */
#pragma warning disable 1591

namespace BELTENIX
{
	using System.Collections;
	using BELTENIX.Driving;
	using UnityEngine;
	using UnityEngine.SceneManagement;
	using BELTENIX.Items;
	using BELTENIX.Saves;
	using BELTENIX.Quests;

	public class Cheats : MonoBehaviour
	{
		private const int MIN_PLAZA_STATE = 1;
		private const int MAX_PLAZA_STATE = 10;
		/// <summary>
		/// Turbo multiplies and later divides by this value: a MaxSpeed of 5 becomes 20 when turned
		/// on and goes back to 5 when turned off.
		/// </summary>
		private const float heroSpeedFactor = 4;
		/// <summary>
		/// Static, so it outlives the hero it was applied to; DoRestartLevel clears it after a
		/// reload.
		/// </summary>
		private static bool heroSpeedCheat = false;

		public static bool HeroSpeedCheat { get { return heroSpeedCheat; } }
		/// <summary>
		/// In the horizontal shooter, turning invincibility on also refills health and all super
		/// tanks. In driving mode the same happens for the hero car and its rockets, but only if a
		/// HeroCar instance exists. In any other mode nothing changes.
		/// </summary>
		public static void ToggleGodMode()
		{
			if (Gameplay.Instance.GameMode == GameMode.HorizontalShooter)
			{
				if (!Gameplay.Instance.Hero.Health.Invincible)
				{
					Gameplay.Instance.Hero.Health.ResetToFull();
					Gameplay.Instance.Hero.Super.FillAllTanks();
				}
				Gameplay.Instance.Hero.Health.Invincible = !Gameplay.Instance.Hero.Health.Invincible;
				return;
			}
			else if (Gameplay.Instance.GameMode == GameMode.Driving && HeroCar.Instance != null)
			{
				if (!HeroCar.Instance.Health.Invincible)
				{
					HeroCar.Instance.Health.ResetToFull();
					HeroCar.Instance.RocketAmmo = HeroCar.Instance.MaxRocketAmmo;
				}
				HeroCar.Instance.Health.Invincible = !HeroCar.Instance.Health.Invincible;
			}
		}

		public static void FillSuper ()
        {
			Gameplay.Instance.Hero.Super.FillAllTanks();
        }

		public static void GiveCoins(int amount)
		{
			// The coin prefab's Data serves as the inventory key and is loaded from Resources on
			// every call; a negative amount takes coins away.
			Gameplay.Instance.Hero.HeroProfile.Inventory[Resources.Load<Item>("Prefabs/Items/Money/Coin").Data] += amount;
		}

		public static void GiveSuperDiscs(int amount)
		{
			Gameplay.Instance.Hero.HeroProfile.Inventory[Resources.Load<Item>("Prefabs/Items/Collectibles/Collectible").Data] += amount;
		}

		public static void ToggleMaxDamage()
		{
			Gameplay.Instance.Hero.HasMaxDamage = !Gameplay.Instance.Hero.HasMaxDamage;
		}

		public static void ToggleTurbo()
		{
			Hero hero = Gameplay.Instance.Hero;
			if (!heroSpeedCheat)
			{
				// Speed and acceleration are scaled together. Turning turbo off divides by the
				// same factor, so an on/off pair restores the values it started from, provided
				// nothing else changed them in between.
				hero.Steering.MaxSpeed *= heroSpeedFactor;
				hero.Steering.MaxAcceleration *= heroSpeedFactor;
				heroSpeedCheat = true;
			}
			else
			{
				hero.Steering.MaxSpeed /= heroSpeedFactor;
				hero.Steering.MaxAcceleration /= heroSpeedFactor;
				heroSpeedCheat = false;
			}
		}

		public static void ResetCurrentSaveProfile()
		{
			// Recreates the profile in the current slot, then writes it out with Save.
			SaveSystem.Instance.Create(SaveSystem.Instance.CurrentSaveProfileIndex, false);
			SaveSystem.Instance.Save();
		}

		public static void LoadDrivingSaveFile()
		{
			// The prefab profile's data is assigned to the current slot. The hero is healed to
			// full and the result is saved.
			SaveProfileContainer profileContainer = Resources.Load<SaveProfileContainer>("Prefabs/Items/SaveProfiles/DrivingSaveProfile");
			SaveSystem.Instance.Assign(SaveSystem.Instance.CurrentSaveProfileIndex, profileContainer.Data);
			Gameplay.Instance.Hero.Health.Heal(Gameplay.Instance.Hero.Health.MaxValue);
			SaveSystem.Instance.Save();
		}

		public static void UnlockAllItems()
		{
			SaveProfileContainer profileContainer = Resources.Load<SaveProfileContainer>("Prefabs/Items/SaveProfiles/FullCompletionSaveProfile");
			SaveSystem.Instance.Assign(SaveSystem.Instance.CurrentSaveProfileIndex, profileContainer.Data);
			Gameplay.Instance.Hero.Health.Heal(Gameplay.Instance.Hero.Health.MaxValue);
			SaveSystem.Instance.Save();
		}

		public static void CompleteQuest()
        {
			// Needs an active quest runtime; true ends it as a success and false as a failure.
			QuestController.ActiveQuestRuntime.End(true);
		}

		public static void FailQuest()
		{
			QuestController.ActiveQuestRuntime.End(false);
		}

		public static void Suicide()
        {
			Gameplay.Instance.Hero.Kill(null, DamageType.NoFlinch, ImpactSound.None, Hero.AttackType.None, 0, true);
		}

		public static void KillAllEnemies()
        {
			// FindObjectsOfType returns only active enemies. Each one is killed with the hero
			// passed as the source.
			Enemy[] enemies = UnityEngine.Object.FindObjectsOfType<Enemy>();
			foreach(Enemy e in enemies)
            {
				e.Kill(Gameplay.Instance.Hero.gameObject);
            }
        }

		void Awake()
		{
			// Disabling the component stops Update, so none of the keys below react in a non-debug
			// build.
			if (!Debug.isDebugBuild)
			{
				enabled = false;
			}
		}

		/// <summary>
		/// Each key is checked on its own, so keys pressed in the same frame all run, in the order
		/// written here.
		/// </summary>
		void Update()
		{
			if (Input.GetKeyDown(KeyCode.H))
			{
				HurtHero();
			}
			if (Input.GetKeyDown(KeyCode.U))
			{
				KnockdownHero();
			}
			if (Input.GetKeyDown(KeyCode.X))
			{
				RestartLevel();
			}
			if (Input.GetKeyDown(KeyCode.O))
			{
				Gameplay.Instance.Hero.Health.ResetToFull();
				Gameplay.Instance.Hero.Super.FillAllTanks();
			}
			if (Input.GetKeyDown(KeyCode.R))
			{
				ToggleTurbo();
			}
			if (Input.GetKeyDown(KeyCode.F))
			{
				ToggleMaxDamage();
			}
			if (Input.GetKeyDown(KeyCode.Q))
			{
				CompleteQuest();
			}
			if (Input.GetKeyDown(KeyCode.B))
            {
				FailQuest();
			}
			if (Input.GetKeyDown(KeyCode.G))
            {
				ToggleGodMode();
			}
			if (Input.GetKeyDown(KeyCode.Y))
			{
				KillAllEnemies();
			}
		}

		private void RestartLevel()
		{
			StartCoroutine(DoRestartLevel());
		}

		private IEnumerator DoRestartLevel()
		{
			// The game mode is captured before the reload and set again after it, then the camera
			// is set up for it. The new hero has its normal speed, so turbo is off.
			GameMode mode = Gameplay.Instance.GameMode;
			// A single-mode load of the active scene's name replaces it. The rest of the coroutine
			// runs once the new scene has loaded.
			yield return SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
			heroSpeedCheat = false;
			Gameplay.Instance.GameMode = mode;
			Gameplay.Instance.CameraController.SetupCamera();
		}

		private void HurtHero()
		{
			// Every object tagged Player loses 1 health; each of them must carry a Health
			// component.
			GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
			foreach (GameObject player in players)
			{
				player.GetComponent<Health>().Hurt(1);
			}
		}

		private void KnockdownHero()
		{
			// Deals zero damage but uses the knockdown damage type, with the hero itself as the
			// source.
			Gameplay.Instance.Hero.Hurt(Gameplay.Instance.Hero.gameObject, 0, DamageType.Knockdown, ImpactSound.Punch);
		}
	}
}
#pragma warning restore 1591
