using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Gives every text of the game in the chosen language, read from Resources/EN, ES or FR: one
/// key=value line each, with \n for a line break. English until SetLang says otherwise.
/// </summary>
public class LocalizationManager {
	private static LocalizationManager manager;
	private Dictionary<string, string> words = new Dictionary<string, string>();

	public static LocalizationManager instance {
		get {
			if (manager == null) {
				manager = new LocalizationManager();
				manager.SetLang("EN");
			}
			return manager;
		}
	}

	public void SetLang(string lang) {
		words.Clear();
		foreach (string line in Resources.Load<TextAsset>(lang).text.Split('\n')) {
			int split = line.IndexOf('=');
			if (split > 0) {
				words[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r').Replace("\\n", "\n");
			}
		}
	}

	/// <summary>
	/// A key with no word is returned as it is.
	/// </summary>
	public string GetWord(string key) {
		string word;
		return words.TryGetValue(key, out word) ? word : key;
	}
}
