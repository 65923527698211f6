using UnityEngine;

/// <summary>
/// The balance board; while it is up the run stands still. It registers itself with BalanceManager and starts hidden.
/// </summary>
public class BalanceBoard : MonoBehaviour
{
	void Awake()
	{
		BalanceManager.getInstance().m_Board = this;
		gameObject.SetActive(false);
	}
}
