using UnityEngine;

/// <summary>
/// Lazily created singleton that shows or hides the shop board on a page.
/// </summary>
public class ShopManager
{
	private static ShopManager m_Manger;
	public ShopBoard m_Board;
	public NotEnoughTipsBoard m_NotEnoughTipsBoard;
	public FROMBOARD m_FromBoard;
	private ShopManager()
	{
		
	}
	
	public static ShopManager getInstance()
	{
		if(m_Manger == null)
		{
			m_Manger = new ShopManager();
		}
		return m_Manger;
	}
	
	public void Show(bool b,SHOP_TYPE type)
	{
		m_Board.Show(b,type);
	}
}
