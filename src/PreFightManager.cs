using UnityEngine;

/// <summary>
/// Lazily created singleton that shows or hides the pre-fight board.
/// </summary>
public class PreFightManager
{
	private static PreFightManager m_Manger;
	public PreFightBoard m_Board;
	private PreFightManager()
	{
		
	}
	
	public static PreFightManager getInstance()
	{
		if(m_Manger == null)
		{
			m_Manger = new PreFightManager();
		}
		return m_Manger;
	}
	
	public void Show(bool b,EZAnimation.CompletionDelegate del)
	{
		m_Board.Show(b,del);
	}
}
