using SmartLocalization;

public static class Language
{
	/// <summary>
	/// The string for the key in the loaded language.
	/// </summary>
	public static string GetString(string key)
	{
		return LanguageManager.Instance.GetTextValue(key);
	}
}
