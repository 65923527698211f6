using UnityEngine;

/// <summary>
/// Lazily created singleton that shows or hides the secret shop board.
/// </summary>
public class SecretShopManager
{
	private static SecretShopManager m_Manger;
	public SecretShopBoard m_Board;
	private SecretShopManager()
	{
		
	}
	
	public static SecretShopManager getInstance()
	{
		if(m_Manger == null)
		{
			m_Manger = new SecretShopManager();
		}
		return m_Manger;
	}
	
	public void Show(bool b)
	{
		m_Board.gameObject.SetActive(b);
	}
}
