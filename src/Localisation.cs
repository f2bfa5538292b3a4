using System.Collections.Generic;

/// <summary>
/// The UI's words; an unknown key comes back as it is.
/// </summary>
public static class Localisation {
	static Dictionary<string, string> english = new Dictionary<string, string> {
		{ "Mission", "Mission" },
		{ "Start", "Start" },
		{ "Complete", "Complete" },
		{ "Fail", "Fail" },
		{ "Next", "Next" },
		{ "Restart", "Restart" },
		{ "Level", "Level" },
		{ "MAX", "MAX" }
	};

	public static string GetString (string key) {
		string value;
		return english.TryGetValue (key, out value) ? value : key;
	}
}
