using UnityEngine;

/// <summary>
/// The rank board, on the ranking m_Type. It registers itself with RankManager and starts hidden.
/// </summary>
public class RankBoard : MonoBehaviour
{
	public RANK_TYPE m_Type;

	void Awake()
	{
		RankManager.getInstance().m_Board = this;
		gameObject.SetActive(false);
	}
}
