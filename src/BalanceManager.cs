using UnityEngine;

/// <summary>
/// Lazily created singleton that holds the balance board of a run's end.
/// </summary>
public class BalanceManager
{
	private static BalanceManager m_Manger;
	public BalanceBoard m_Board;
	private BalanceManager()
	{
		
	}
	
	public static BalanceManager getInstance()
	{
		if(m_Manger == null)
		{
			m_Manger = new BalanceManager();
		}
		return m_Manger;
	}
}
