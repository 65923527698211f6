using System.Collections.Generic;

/// <summary>
/// The game's texts by key, from the strings data file. A key with no text is shown as it is.
/// </summary>
public class UiProperties
{
	private static Dictionary<string, string> m_Dict = GlobalConfigData.Read<Dictionary<string, string>>("Data/Strings", "Strings");
	
	public static string GetDict(string key)
	{
		string text;
		return m_Dict.TryGetValue(key, out text) ? text : key;
	}
}
