// Stand-in for SmartLocalization's LanguageManager (no SmartLocalization here): a language's strings are read from
// Resources (Localization/Language.<code>, a flat JSON object of key to value); English is loaded at first use.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace SmartLocalization
{
	public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);

	public class LanguageManager
	{
		private static LanguageManager instance;
		private Dictionary<string, string> strings = new Dictionary<string, string>();

		public ChangeLanguageEventHandler OnChangeLanguage;

		static LanguageManager() { Engine.Resetting += () => instance = null; }

		public static LanguageManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new LanguageManager();
					instance.ChangeLanguage("en");
				}
				return instance;
			}
		}

		public string LoadedLanguage { get; private set; }

		/// <summary>Loads the language's strings and raises OnChangeLanguage; an unknown language logs an error.</summary>
		public void ChangeLanguage(string languageCode)
		{
			TextAsset asset = Resources.Load<TextAsset>("Localization/Language." + languageCode);
			if (asset == null)
			{
				Debug.LogError("SmartLocalization: no strings for language " + languageCode);
				return;
			}
			strings = JsonSerializer.Deserialize<Dictionary<string, string>>(asset.text);
			LoadedLanguage = languageCode;
			OnChangeLanguage?.Invoke(this);
		}

		/// <summary>The loaded language's text for the key, or null.</summary>
		public string GetTextValue(string key)
		{
			return strings.TryGetValue(key, out string value) ? value : null;
		}
	}
}
