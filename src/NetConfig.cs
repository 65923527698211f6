using UnityEngine;

/// <summary>
/// The game server's addresses, from the setting file Resources/Data/NetConfig.
/// </summary>
public class NetConfig
{
	public static string NetAddDiamondAdress = (Resources.Load("Data/NetConfig") as TextAsset).text.Trim();
}
