using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's state that the run's scripts share: a deadly hit, the dash shake, and what the run ate.
/// </summary>
public class PlayerBase
{
	public static bool F_Die;
	public static bool ShakeFlag;
	/// <summary>
	/// How many sprites of each ID the run ate; a new run clears it.
	/// </summary>
	public static Dictionary<int, int> m_EatCount = new Dictionary<int, int>();
	
	public static void RecodeEatCount(GameObject obj)
	{
		int id = obj.GetComponent<GameSprite>().ID;
		int count;
		m_EatCount.TryGetValue(id, out count);
		m_EatCount[id] = count + 1;
	}
}
