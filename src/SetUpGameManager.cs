using UnityEngine;

/// <summary>
/// Lazily created singleton that shows or hides the settings board.
/// </summary>
public class SetUpGameManager
{
	private static SetUpGameManager m_Manger;
	public SetUpGameBoard m_Board;
	private SetUpGameManager()
	{
		
	}
	
	public static SetUpGameManager getInstance()
	{
		if(m_Manger == null)
		{
			m_Manger = new SetUpGameManager();
		}
		return m_Manger;
	}
	
	public void Show(bool b)
	{
		m_Board.gameObject.SetActive(b);
	}
}
