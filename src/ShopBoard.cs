using UnityEngine;

/// <summary>
/// The shop board. It registers itself with ShopManager and starts hidden.
/// </summary>
public class ShopBoard : MonoBehaviour
{
	public GameObject[] m_Pages;//one page per SHOP_TYPE, in its order

	void Awake()
	{
		ShopManager.getInstance().m_Board = this;
		gameObject.SetActive(false);
	}
	
	public void Show(bool b,SHOP_TYPE type)
	{
		gameObject.SetActive(b);
		for(int i = 0;i<m_Pages.Length;i++)
		{
			m_Pages[i].SetActive(i == (int)type);
		}
	}
}
