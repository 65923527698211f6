using UnityEngine;

/// <summary>
/// Lazily created singleton that shows or hides the revive board.
/// </summary>
public class ReviveManager
{
	private static ReviveManager m_Manger;
	public ReviveBoard m_Board;
	private ReviveManager()
	{
		
	}
	
	public static ReviveManager getInstance()
	{
		if(m_Manger == null)
		{
			m_Manger = new ReviveManager();
		}
		return m_Manger;
	}
	
	public void Show(bool b)
	{
		m_Board.gameObject.SetActive(b);
	}
}
