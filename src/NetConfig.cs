using UnityEngine;

/// <summary>
/// The game server's addresses, under the server named by the setting file Resources/Data/NetConfig.
/// </summary>
public class NetConfig
{
	private static string m_Server = (Resources.Load("Data/NetConfig") as TextAsset).text.Trim();
	public static string NetAddDiamondAdress = m_Server + "AddDiamond";
	public static string NetRankAdress = m_Server + "Rank";
}
