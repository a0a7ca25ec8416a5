using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace BELTENIX.Saves
{
/// <summary>
/// The save slots and settings, created on first use from the JSON files under
/// Application.persistentDataPath (Save0.json... per slot, Settings.json). An empty slot is null;
/// the current slot is created when empty.
/// </summary>
public class SaveSystem
{
	private const int SLOT_COUNT = 3;

	private static SaveSystem instance;

	public static SaveSystem Instance
	{
		get { return instance ?? (instance = new SaveSystem()); }
	}

	public IList<SaveProfile> SaveProfiles { get; private set; }
	public int CurrentSaveProfileIndex { get; private set; }
	public GameSettings GameSettings { get; private set; }

	public SaveProfile CurrentSaveProfile
	{
		get { return SaveProfiles[CurrentSaveProfileIndex]; }
	}

	private SaveSystem()
	{
		SaveProfiles = new SaveProfile[SLOT_COUNT];
		for (int i = 0; i < SLOT_COUNT; i++)
		{
			SaveProfiles[i] = Read<SaveProfile>(SlotPath(i));
		}
		GameSettings = Read<GameSettings>(SettingsPath()) ?? new GameSettings();
		if (CurrentSaveProfile == null)
		{
			Create(CurrentSaveProfileIndex, false);
		}
	}

	/// <summary>
	/// Puts a fresh profile in the slot, saving at once when asked.
	/// </summary>
	public void Create(int slot, bool save)
	{
		SaveProfiles[slot] = new SaveProfile();
		if (save)
		{
			Save();
		}
	}

	/// <summary>
	/// Puts a copy of the profile in the slot.
	/// </summary>
	public void Assign(int slot, SaveProfile data)
	{
		SaveProfiles[slot] = JsonUtility.FromJson<SaveProfile>(JsonUtility.ToJson(data));
	}

	public void Save()
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		for (int i = 0; i < SLOT_COUNT; i++)
		{
			if (SaveProfiles[i] != null)
			{
				File.WriteAllText(SlotPath(i), JsonUtility.ToJson(SaveProfiles[i]));
			}
			else
			{
				File.Delete(SlotPath(i));
			}
		}
		File.WriteAllText(SettingsPath(), JsonUtility.ToJson(GameSettings));
	}

	private static T Read<T>(string path) where T : class
	{
		return File.Exists(path) ? JsonUtility.FromJson<T>(File.ReadAllText(path)) : null;
	}

	private static string SlotPath(int slot)
	{
		return Path.Combine(Application.persistentDataPath, "Save" + slot + ".json");
	}

	private static string SettingsPath()
	{
		return Path.Combine(Application.persistentDataPath, "Settings.json");
	}
}
}
