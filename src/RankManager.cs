using UnityEngine;

/// <summary>
/// Lazily created singleton that shows or hides the rank board on a ranking.
/// </summary>
public class RankManager
{
	private static RankManager m_Manger;
	public RankBoard m_Board;
	private RankManager()
	{
		
	}
	
	public static RankManager getInstance()
	{
		if(m_Manger == null)
		{
			m_Manger = new RankManager();
		}
		return m_Manger;
	}
	
	public void Show(bool b,RANK_TYPE type)
	{
		m_Board.m_Type = type;
		m_Board.gameObject.SetActive(b);
	}
}
