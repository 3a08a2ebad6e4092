using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// The game's texts in each language, read from Documents/Localization: one table of keys and texts
/// for each Language. A key that the current language lacks gives its English text, or itself
/// when English lacks it too.
/// </summary>
public static class Localization
{
	private static Dictionary<string, Dictionary<string, string>> tables;

	/// <summary>
	/// The text of the key in GameModel.language, or else in English.
	/// </summary>
	public static string Localize(string iKey)
	{
		if (tables == null)
			Load();

		Dictionary<string, string> table;
		string text;
		if (tables.TryGetValue(GameModel.language.ToString(), out table) && table.TryGetValue(iKey, out text))
			return text;
		if (tables[Language.EN.ToString()].TryGetValue(iKey, out text))
			return text;
		return iKey;
	}

	/// <summary>
	/// A whole amount with thousands separators, such as 12,500.
	/// </summary>
	public static string FormatNumberCash(float iNumber)
	{
		return iNumber.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A large amount shortened to thousands or millions, such as 12.5K.
	/// </summary>
	public static string FormatNumberShort(float iNumber)
	{
		if (iNumber >= 1000000)
			return (iNumber / 1000000).ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + "M";
		return (iNumber / 1000).ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + "K";
	}

	private static void Load()
	{
		tables = new Dictionary<string, Dictionary<string, string>>();
		TextAsset file = Resources.Load<TextAsset>(GHConst.LOCALIZATION_FILE);
		JsonData data = JsonMapper.ToObject(file.text);
		foreach (string language in data.Keys)
		{
			Dictionary<string, string> table = new Dictionary<string, string>();
			foreach (string key in data[language].Keys)
				table[key] = (string)data[language][key];
			tables[language] = table;
		}
	}
}
