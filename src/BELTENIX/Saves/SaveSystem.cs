using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace BELTENIX.Saves
{
/// <summary>
/// The save slots, created on first use from the files Save0.json... under
/// Application.persistentDataPath. An empty slot is null; the current slot is created when empty.
/// </summary>
public class SaveSystem
{
	private const int SLOT_COUNT = 3;

	private static SaveSystem instance;

	public static SaveSystem Instance
	{
		get { return instance ?? (instance = new SaveSystem()); }
	}

	public readonly IList<SaveProfile> SaveProfiles = new SaveProfile[SLOT_COUNT];
	public int CurrentSaveProfileIndex { get; }
	public readonly GameSettings GameSettings = new GameSettings();

	public SaveProfile CurrentSaveProfile
	{
		get { return SaveProfiles[CurrentSaveProfileIndex]; }
	}

	private SaveSystem()
	{
		for (int i = 0; i < SLOT_COUNT; i++)
		{
			string path = SlotPath(i);
			SaveProfiles[i] = File.Exists(path) ? JsonUtility.FromJson<SaveProfile>(File.ReadAllText(path)) : null;
		}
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
		}
	}

	private static string SlotPath(int slot)
	{
		return Path.Combine(Application.persistentDataPath, "Save" + slot + ".json");
	}
}
}
